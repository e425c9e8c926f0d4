using System;
using System.Security.Cryptography;
using System.Text;

namespace Support
{
    /// <summary>
    /// Small helpers of the licence code (byte and text checks, hashing, request building) and
    /// the image lookup of the about box.
    /// </summary>
    internal static class ImageLoader
    {
        internal static bool IsNullOrEmpty(string text)
        {
            return text == null || text.Length == 0;
        }

        internal static bool IsNullOrEmpty(byte[] data)
        {
            return data == null || data.Length == 0;
        }

        /// <summary>
        /// True when count bytes of a from offsetA equal those of b from offsetB; false when
        /// either array is too short.
        /// </summary>
        internal static bool CompareBytes(byte[] a, int offsetA, byte[] b, int offsetB, int count)
        {
            if (a == null || b == null || a.Length - offsetA < count || b.Length - offsetB < count)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                if (a[offsetA + i] != b[offsetB + i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The upper-case hex SHA-1 of the text's UTF-8 bytes.</summary>
        internal static string HashString(string text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty))).Replace("-", string.Empty);
            }
        }

        /// <summary>Joins the server address and a method name with one slash.</summary>
        internal static string CombineUrl(string serverUrl, string method)
        {
            return serverUrl.TrimEnd('/') + "/" + method.TrimStart('/');
        }

        /// <summary>name=value pairs, URL-encoded and joined with &amp;, for a form post.</summary>
        internal static string BuildPostData(string[] names, string[] values)
        {
            StringBuilder data = new StringBuilder();
            for (int i = 0; i < names.Length; i++)
            {
                if (i > 0)
                {
                    data.Append('&');
                }
                data.Append(Uri.EscapeDataString(names[i] ?? string.Empty)).Append('=').Append(Uri.EscapeDataString(values[i] ?? string.Empty));
            }
            return data.ToString();
        }

        /// <summary>The image of that name in the add-in's image resources, or null.</summary>
        internal static object LoadImageFromXAMLString(string name)
        {
            return ImageResources.ResourceManager.GetObject(name, ImageResources.Culture);
        }
    }
}

/*
 * Paints a small preview, in the property grid, of the image that an integer index property points
 * to. PaintValue first looks for an ImageList on the edited instance. Failing that, it reads the
 * designer root component's Images property, then the Images property of the object held by the
 * root's Parent property. It draws the indexed image, clamped to the list's last entry. When no
 * image is found or the index is negative, it draws a cross instead.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{
    /// <summary>
    /// <para>ADXImageIndexEditor Designer Editor</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ADXImageIndexEditor : UITypeEditor
    {
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Always true, so the property grid calls PaintValue for the value box of every
            // property that uses this editor.
            return true;
        }

        public override void PaintValue(PaintValueEventArgs pe)
        {
            Image ToDraw = null;
            // pe.Value must be a boxed int; any other type makes this cast throw.
            int Index = (int)pe.Value;
            ImageList ColImages = null;
            // A negative index or a missing instance skips the lookup and falls through to the
            // cross.
            if (pe.Context.Instance != null && Index >= 0)
            {
                IDesignerHost host = pe.Context.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host != null)
                {                    
                    // The root component's properties are consulted only when the instance itself
                    // offers no non-null ImageList.
                    PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(host.RootComponent);
                    if (pe.Context.Instance is ADXCommandBarButton && (pe.Context.Instance as ADXCommandBarButton).ImageList != null)
                    {
                        ColImages = (pe.Context.Instance as ADXCommandBarButton).ImageList;
                    }
                    else if (pe.Context.Instance is ADXOLSolutionFolder && (pe.Context.Instance as ADXOLSolutionFolder).ImageList != null)
                    {
                        ColImages = (pe.Context.Instance as ADXOLSolutionFolder).ImageList;
                    }
                    else if (pe.Context.Instance is IADXRibbonComponent && (pe.Context.Instance as IADXRibbonComponent).ImageList != null)
                    {
                        ColImages = (pe.Context.Instance as IADXRibbonComponent).ImageList;
                    }
                    else
                    {
                        // The name match is case-sensitive, and the property's value must be an
                        // ImageList or null for the cast to succeed.
                        PropertyDescriptor imagePropertyDescriptor = propertyDescriptorCollection.Find("Images", false);
                        if (imagePropertyDescriptor != null)
                        {
                            ColImages = (ImageList)imagePropertyDescriptor.GetValue(host.RootComponent);
                        }
                        else
                        {
                            // Reached only when the root has no Images property; an Images
                            // property that holds null ends the search there.
                            PropertyDescriptor parentPropertyDescriptor = propertyDescriptorCollection.Find("Parent", false);
                            if (parentPropertyDescriptor != null)
                            {
                                object parentObject = parentPropertyDescriptor.GetValue(host.RootComponent);
                                PropertyDescriptorCollection parentPropertyDescriptorCollection = TypeDescriptor.GetProperties(parentObject);
                                PropertyDescriptor iimagePropertyDescriptor = parentPropertyDescriptorCollection.Find("Images", false);
                                if (iimagePropertyDescriptor != null)
                                    ColImages = (ImageList)iimagePropertyDescriptor.GetValue(parentObject);
                            }
                        }
                    }

                    if (ColImages != null && ColImages.Images.Count > 0)
                    {
                        // Out-of-range indexes clamp to the last image: with 3 images, index 5
                        // draws Images[2].
                        if (ColImages.Images.Count > Index)
                        {
                            ToDraw = ColImages.Images[Index];
                        }
                        else
                        {
                            ToDraw = ColImages.Images[ColImages.Images.Count - 1];
                        }
                    }
                }
            }

            if (Index < 0 || ToDraw == null)
            {
                // Two diagonals, inset by one pixel from each corner, mark the box as having no
                // image.
                pe.Graphics.DrawLine(System.Drawing.Pens.Black, pe.Bounds.X + 1, pe.Bounds.Y + 1, pe.Bounds.Right - 1, pe.Bounds.Bottom - 1);
                pe.Graphics.DrawLine(System.Drawing.Pens.Black, pe.Bounds.Right - 1, pe.Bounds.Y + 1, pe.Bounds.X + 1, pe.Bounds.Bottom - 1);
            }
            else
                pe.Graphics.DrawImage(ToDraw, pe.Bounds);
        }
    }
}

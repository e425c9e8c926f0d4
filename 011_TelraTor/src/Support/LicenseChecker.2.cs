/*
 * Checks the host program's license state: it matches assembly names against expected parts,
 * verifies strong-name signatures, and runs timer callbacks that set exceeded flags on
 * CurrentStatus and raise events. Several methods post the product key, client data and MachineId
 * through PostRequest to a server, then decode the reply. Activation and online validation build a
 * second LicenseChecker from that reply and check it with ValidateLicense. Errors are caught and
 * stored in Errors under a LicenseStatus key, and GetException reads them back. Status,
 * UsageCounter and ServiceClient are created or validated on first use.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Support
{
	internal sealed partial class LicenseChecker
	{
		/// <summary>
		/// Compares only the parts selected in MatchFlags and returns false at the first one that
		/// differs, so with no flags set any name matches. For example, with Name and MajorVersion
		/// set and expected version 2.1, an assembly with the same name and version 2.5 matches
		/// because minor, build and revision are skipped. The public key token comparison covers
		/// exactly 8 bytes.
		/// </summary>
		internal bool MatchesAssembly(AssemblyName name)
		{
			if ((MatchFlags & AssemblyMatchFlags.Name) != 0)
				if (name.Name != ExpectedAssemblyName.Name) return false;
 
			if ((MatchFlags & AssemblyMatchFlags.MajorVersion) != 0)
				if (name.Version.Major != ExpectedAssemblyName.Version.Major) return false;
 
			if ((MatchFlags & AssemblyMatchFlags.MinorVersion) != 0)
				if (name.Version.Minor != ExpectedAssemblyName.Version.Minor) return false;

			if ((MatchFlags & AssemblyMatchFlags.Build) != 0)
				if (name.Version.Build != ExpectedAssemblyName.Version.Build) return false;
 
			if ((MatchFlags & AssemblyMatchFlags.Revision) != 0)
				if (name.Version.Revision != ExpectedAssemblyName.Version.Revision) return false;
 
			if ((MatchFlags & AssemblyMatchFlags.PublicKeyToken) != 0)
				if (!ImageLoader.CompareBytes(name.GetPublicKeyToken(), 0, ExpectedAssemblyName.GetPublicKeyToken(), 0, 8)) return false;
			
			return true;
		}

		/// <summary>
		/// Returns true only when the protected assembly loads, carries a non-empty public key and
		/// its file passes signature verification. Any exception is recorded under
		/// StrongNameVerificationFailed and gives false.
		/// </summary>
		internal bool VerifyStrongName()
		{
			try
			{
				LoadProtectedAssembly();

				if( LoadedAssembly == null )
				{
					return false;
				}

				Byte [] publicKey = LoadedAssembly.GetName().GetPublicKey();
				if( ImageLoader.IsNullOrEmpty(publicKey) )
				{
					return false;
				}

				String location = LoadedAssembly.Location;
				return VerifyAssemblyPath(location);
			}
			catch( Exception ex )
			{
				Errors[LogicNP.CryptoLicensing.LicenseStatus.StrongNameVerificationFailed] = ex;
			}

			return false;
		}

		/// <summary>
		/// StrongNameSignatureVerificationEx is called with force verification on. A true result
		/// counts only when wasVerified is also set, so an unchecked file returns false.
		/// </summary>
		internal static bool VerifyAssemblyPath(String path)
		{
			bool wasVerified = false;
			bool verified = NativeMethods.StrongNameSignatureVerificationEx(path, true, ref wasVerified);
			if( wasVerified )
			{
				return verified;
			}
			return false;
		}

		/// <summary>
		/// Checks this checker's own assembly. If its simple name differs from the stored string,
		/// the method returns true and skips the token and signature checks. Otherwise the token
		/// must match expectedPublicKeyToken over its full length and the file must pass
		/// VerifyAssemblyPath. Exceptions are recorded under CryptoLicensingModuleTampered.
		/// </summary>
		internal bool VerifyOwnAssembly()
		{
			try
			{
				Assembly assembly = typeof(LicenseChecker).Assembly;
				AssemblyName assemblyName = assembly.GetName();
				if( assemblyName.Name != StringResourceTable.ReadInternedString(213148) )
				{
					return true;
				}
				Byte [] token = assemblyName.GetPublicKeyToken();
				if( ImageLoader.IsNullOrEmpty(token) )
				{
					return false;
				}
				if( !ImageLoader.CompareBytes(token, 0, expectedPublicKeyToken, 0, expectedPublicKeyToken.Length) )
				{
					return false;
				}
				String location = assembly.Location;
				return VerifyAssemblyPath(location);
			}
			catch( Exception ex )
			{
				Errors[LogicNP.CryptoLicensing.LicenseStatus.CryptoLicensingModuleTampered] = ex;
			}

			return false;
		}

		/// <summary>
		/// Stops the timer before setting RunTimeExceeded, so a timer that has stopped cannot fire
		/// the flag and event again. The handler gets this checker as sender.
		/// </summary>
		internal void OnRunTimeTick(Object sender, EventArgs args)
		{
			StopRunTimer();
			CurrentStatus |= LogicNP.CryptoLicensing.LicenseStatus.RunTimeExceeded;

			if( runTimeExceededHandler != null )
			{
				runTimeExceededHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Each tick adds 5 to the tracker's stored count. When the count reaches CumulativeLimit,
		/// the timer stops and the flag and event are raised. For example, with a limit of 60 and a
		/// count starting at 0, the twelfth tick brings it to 60 and stops the timer.
		/// </summary>
		internal void OnCumulativeTick(Object sender, EventArgs args)
		{
			TrialTracker tracker = UsageCounter;
			tracker.SetFailureCount(tracker.GetFailureCount() + 5);

			if( UsageCounter.GetFailureCount() >= CumulativeLimit )
			{
				StopCumulativeTimer();
				CurrentStatus |= LogicNP.CryptoLicensing.LicenseStatus.CumulativeRunTimeExceeded;

				if( cumulativeRunTimeExceededHandler != null )
				{
					cumulativeRunTimeExceededHandler(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler RunTimeExceeded
		{
			// Synchronized accessors lock on this instance, so concurrent subscribers don't lose
			// each other's delegates.
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add { runTimeExceededHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove { runTimeExceededHandler -= value; }
		}

		/// <summary>
		/// Setting the field to null makes later calls do nothing. Exceptions from Stop are
		/// swallowed, and the field then keeps its value.
		/// </summary>
		private void StopRunTimer()
		{
			try
			{
				if( runTimer != null )
				{
					runTimer.Stop();
					runTimer = null;
				}
			}
			catch{}
		}

		public event EventHandler CumulativeRunTimeExceeded
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add { cumulativeRunTimeExceededHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove { cumulativeRunTimeExceededHandler -= value; }
		}

		private void StopCumulativeTimer()
		{
			try
			{
				if( cumulativeTimer != null )
				{
					cumulativeTimer.Stop();
					cumulativeTimer = null;
				}
			}
			catch{}
		}
	
		/// <summary>
		/// When acquire is true, Acquire(1) is called on the log file before it is closed. Any
		/// exception is swallowed; the field is set to null only after Close succeeds.
		/// </summary>
		private void CloseLogFile(bool acquire)
		{
			try
			{
				if( logFile != null )
				{
					if( acquire )
					{
						logFile.Acquire(1);
					}
					logFile.Close();
					logFile = null;
				}
			}
			catch{}

		}

		/// <summary>
		/// Reading Status runs validation first if nothing has been validated yet, so the first
		/// read may do the full check.
		/// </summary>
		public LogicNP.CryptoLicensing.LicenseStatus Status
		{
			get
			{
				EnsureValidated();
				return CurrentStatus;
			}
		}

		public Exception GetException(LogicNP.CryptoLicensing.LicenseStatus status)
		{
			return Errors[status] as Exception;
		}

		/// <summary>
		/// Validates only while the status is still NotValidated, so repeated reads don't validate
		/// again.
		/// </summary>
		internal void EnsureValidated()
		{
			if( CurrentStatus == LogicNP.CryptoLicensing.LicenseStatus.NotValidated )
			{
				Validate();
			}
		}

		/// <summary>
		/// Created on first access and cached for later calls.
		/// </summary>
		internal TrialTracker UsageCounter
		{
			get
			{
				if( usageCounter == null )
				{
					usageCounter = CreateUsageCounter();
				}
				return usageCounter;
			}
		}

		internal TrialTracker CreateUsageCounter()
		{
			return new TrialTracker(this);
		}

		internal LicenseKeyStore ServiceClient
		{
			get
			{
				if( serviceClient == null )
				{
					serviceClient = CreateServiceClient();
				}
				return serviceClient;
			}
		}

		/// <summary>
		/// The store is loaded before it is returned, so callers of ServiceClient get a store that
		/// is already loaded.
		/// </summary>
		internal LicenseKeyStore CreateServiceClient()
		{
			LicenseKeyStore store = new LicenseKeyStore(this);
			store.EnsureLoaded();
			return store;
		}

		/// <summary>
		/// ActivationFailed is set before the request. It stays set unless the reply validates, and
		/// then the status is replaced outright with Valid.
		/// </summary>
		private void TryOnlineActivation()
		{
			CurrentStatus |= LogicNP.CryptoLicensing.LicenseStatus.ActivationFailed;
			
			try
			{
				string [] names = new string[]
				{
					StringResourceTable.ReadInternedString(213195),
					StringResourceTable.ReadInternedString(213218),
					StringResourceTable.ReadInternedString(213253)
				};
				string [] values = new string[]
				{
					EncodeValue(ProductKey),
					Convert.ToBase64String(GetClientData()),
					MachineId 
				};
				string response = PostRequest(StringResourceTable.ReadInternedString(213286), names, values);
				if( !ImageLoader.IsNullOrEmpty(response) )
				{
					response = DecodeResponse(response);
					if( !ImageLoader.IsNullOrEmpty(response) )
					{
						LicenseChecker activated = new LicenseChecker(response, ActivationFile);
						if( activated != null )
						{
							if( activated.ValidateLicense() )
							{
								// isActivating is true only while CopyFrom runs; SendUsageReport
								// returns without posting while the flag is set.
								isActivating = true;
								CopyFrom(activated);
								isActivating = false;
								CurrentStatus = LogicNP.CryptoLicensing.LicenseStatus.Valid;
								bool activationSaved = SaveActivation();
								bool licenseSaved = SaveLicense();
							}
						}
					}
				}
			}
			catch( Exception ex )
			{
				Errors[LogicNP.CryptoLicensing.LicenseStatus.ActivationFailed] = ex;
			}
			return;
		}

		/// <summary>
		/// Same request and reply handling as TryOnlineActivation, but it only reports whether the
		/// returned license validates and changes no state here. Exceptions from PostRequest reach
		/// the caller.
		/// </summary>
		private bool ValidateOnline()
		{
			string [] names = new string[]
			{
				StringResourceTable.ReadInternedString(213195),
				StringResourceTable.ReadInternedString(213218),
				StringResourceTable.ReadInternedString(213253)
			};
			string [] values = new string[]
			{
				EncodeValue(ProductKey),
				Convert.ToBase64String(GetClientData()),
				MachineId 
			};
			string response = PostRequest(StringResourceTable.ReadInternedString(213286), names, values);
			if( !ImageLoader.IsNullOrEmpty(response) )
			{
				response = DecodeResponse(response);
				if( !ImageLoader.IsNullOrEmpty(response) )
				{
					LicenseChecker activated = new LicenseChecker(response, ActivationFile);
					if( activated != null )
					{
						if( activated.ValidateLicense() )
						{
							return true;
						}
					}
				}
			}
			return false;			
		}

		/// <summary>
		/// ServiceNotificationFailed is set first and cleared only if the decoded reply parses as
		/// true. Text that is not a boolean makes Boolean.Parse throw, and the exception is
		/// recorded.
		/// </summary>
		private void RefreshServiceStatus()
		{
			CurrentStatus |= LogicNP.CryptoLicensing.LicenseStatus.ServiceNotificationFailed;

			try
			{
				string [] names = new string[]
				{
					StringResourceTable.ReadInternedString(213195),
					StringResourceTable.ReadInternedString(213218),
					StringResourceTable.ReadInternedString(213253)
				};
				string [] values = new string[]
				{
					EncodeValue(ProductKey),
					Convert.ToBase64String(GetClientData()),
					MachineId 
				};
				string response = PostRequest(StringResourceTable.ReadInternedString(213303), names, values);
				if( !ImageLoader.IsNullOrEmpty(response) )
				{
					response = DecodeResponse(response);
					if( !ImageLoader.IsNullOrEmpty(response) )
					{
						Boolean notified = Boolean.Parse(response);
						if( notified )
						{
							CurrentStatus &= ~LogicNP.CryptoLicensing.LicenseStatus.ServiceNotificationFailed;
						}
					}
				}
			}
			catch( Exception ex )
			{
				Errors[LogicNP.CryptoLicensing.LicenseStatus.ServiceNotificationFailed] = ex;
			}
			return;
		}

		/// <summary>
		/// Posts only when StateBit13 is set in ActiveChecks and no activation is in progress. The
		/// reply is discarded and any failure is swallowed.
		/// </summary>
		internal void SendUsageReport()
		{
			if( isActivating )
			{
				return;
			}

			try
			{
				if( ( ActiveChecks & TimerStatusFlags.StateBit13 ) == 0 )
				{
					return;
				}
				string [] names = new string[]
				{
					StringResourceTable.ReadInternedString(213195),
					StringResourceTable.ReadInternedString(213218),
					StringResourceTable.ReadInternedString(213253)
				};
				string [] values = new string[]
				{
					EncodeValue(ProductKey),
					Convert.ToBase64String(GetClientData()),
					MachineId 
				};
				string response = PostRequest(StringResourceTable.ReadInternedString(142172), names, values);
			}
			catch{}
			return;
		}

		public ActivationResult Activate(string key)
		{
			return Activate(key, string.Empty);
		}

		/// <summary>
		/// A key that fails CheckKeyFormat returns InvalidKey without a request. Any non-empty
		/// decoded reply is applied as an activation code and reported as Success. Empty replies
		/// and all exceptions give Failed.
		/// </summary>
		public ActivationResult Activate(string key, string userData)
		{
			try
			{
				if( !CheckKeyFormat(key) )
				{
					return ActivationResult.InvalidKey;
				}
				string [] names = new string[]
				{
					StringResourceTable.ReadInternedString(213334),
					StringResourceTable.ReadInternedString(213218),
					StringResourceTable.ReadInternedString(213347),
					StringResourceTable.ReadInternedString(213253)
				};
				string [] values = new string[]
				{
					EncodeValue(key),
					Convert.ToBase64String(GetClientData()),
					EncodeValue(userData),
					MachineId
				};
				string response = PostRequest(StringResourceTable.ReadInternedString(213364), names, values);
				response = DecodeResponse(response);
				if( response != null && response.Length > 0 )
				{
					ApplyActivationCode(response);
					return ActivationResult.Success;
				}
			}
			catch{}

			return ActivationResult.Failed;
		}

		public void ConfigureRequest(HttpWebRequest request)
		{
		}

		/// <summary>
		/// Throws InvalidOperationException when ServerUrl is null or empty. The method name is
		/// combined with ServerUrl to form the request URL.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		public string PostRequest(string method, string [] names, string [] values)
		{
			if( ServerUrl == null || ServerUrl.Length == 0 )
			{
				throw new InvalidOperationException(StringResourceTable.ReadInternedString(213393));
			}
			string url = ImageLoader.CombineUrl(ServerUrl, method);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			ConfigureRequest(request);
			request.Method = StringResourceTable.ReadInternedString(213529);
			request.ContentType = StringResourceTable.ReadInternedString(213538);
			string postData = ImageLoader.BuildPostData(names, values);
			// The form body is encoded as ASCII, so characters outside ASCII must already be
			// encoded by EncodeValue or BuildPostData.
			byte [] data = System.Text.Encoding.ASCII.GetBytes(postData);
			request.ContentLength = (long)data.Length;
			if( data.Length > 0 )
			{
				Stream requestStream = request.GetRequestStream();
				requestStream.Write(data, 0, data.Length);
				requestStream.Close();
			}
			WebResponse response = request.GetResponse();
			StreamReader reader = new StreamReader(response.GetResponseStream());
			string result = reader.ReadToEnd();
			// A non-empty reply must be XML, and only the root element's inner text is returned. A
			// parse failure becomes a plain Exception, and an empty reply is returned unchanged.
			if (result.Length > 0) {
			  try {
				 XmlDocument document = new XmlDocument();
				 // With no resolver, external entities and DTDs in the reply are not fetched.
				 document.XmlResolver = null;
				 document.LoadXml(result);
				 result = document.DocumentElement.InnerText;
			  } catch {
					throw new Exception(StringResourceTable.ReadInternedString(213605));
			  }
			}

			return result;
		}

		public Boolean IsCheckEnabled
		{
			get
			{
				// Runs ValidateLicense before reading the flag and ignores its result, so the
				// getter always triggers validation.
				ValidateLicense();
				return (ActiveChecks & TimerStatusFlags.StateBit04) != 0;
			}
			set
			{
				// Throws InvalidOperationException when IsConfigured is false.
				if( !IsConfigured )
				{
					throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
				}
				if( value )
				{
					ActiveChecks |= TimerStatusFlags.StateBit04;
				}
				else
				{
					// The mask lists every flag except StateBit04, so this clears only that bit.
					ActiveChecks &= (TimerStatusFlags.StateBit01 | TimerStatusFlags.StateBit02 | TimerStatusFlags.StateBit03 | TimerStatusFlags.StateBit05 | TimerStatusFlags.StateBit06 | TimerStatusFlags.StateBit07 | TimerStatusFlags.StateBit08 | TimerStatusFlags.StateBit09 | TimerStatusFlags.StateBit10 | TimerStatusFlags.StateBit11 | TimerStatusFlags.StateBit12 | TimerStatusFlags.StateBit13 | TimerStatusFlags.StateBit14 | TimerStatusFlags.StateBit15 | TimerStatusFlags.StateBit16 | TimerStatusFlags.StateBit17 | TimerStatusFlags.StateBit18 | TimerStatusFlags.StateBit19 | TimerStatusFlags.StateBit20 | TimerStatusFlags.StateBit21 | TimerStatusFlags.StateBit22 | TimerStatusFlags.StateBit23 | TimerStatusFlags.StateBit24 | TimerStatusFlags.StateBit25 | TimerStatusFlags.StateBit26 | TimerStatusFlags.StateBit27 | TimerStatusFlags.StateBit28 | TimerStatusFlags.StateBit29 | TimerStatusFlags.RunningBit | TimerStatusFlags.StateBit30 | TimerStatusFlags.StateBit31);
				}
			}
		}

		public string ValidatedLicenseId
		{
			get
			{
				// Validates first so LicenseId reflects the current license; the value is returned
				// whether or not validation succeeded.
				Boolean valid = ValidateLicense();
				return LicenseId;
			}
		}
	}
}

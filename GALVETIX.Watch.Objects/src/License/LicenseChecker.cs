/*
 * Gates licensed features in three layers: LicenseChecker answers yes/no questions, LicenseLoader
 * turns each question into a LicenseValidator lookup of a feature declared in LicenseFeaturesV2,
 * and MAXPeerLicenseChecker adapts the CapMax count check to ILicenseChecker. No value is cached,
 * so every check reads the license again through LicenseValidator. Count checks treat their
 * argument as the number of items already present, and pass while the licensed number exceeds it.
 * Serial checks accept any serial when the loader returns null for the list; otherwise the serial
 * must be in the list.
 */
using GALVETIX.License;
using GALVETIX.Shared.Monitoring.License;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Objects.License
{
	/// <summary>
	/// Every member is static and forwards to LicenseLoader, adding only the count-plus-one
	/// comparison and the null-list rule for serials.
	/// </summary>
	public class LicenseChecker
	{
		public static bool CanUseRssiMap()
		{
			return LicenseLoader.AllowToUseRSSIMap;
		}

		/// <summary>
		/// A fixed number, returned without consulting the license.
		/// </summary>
		public static Int32 GetRssiRowsDemoCount()
		{
			return 50;
		}

		public static bool CanAddConsole(int count)
		{
			// Passes while one more console still fits: with NumberOfWinClients 3, count 2 gives 3
			// >= 3 and passes, while count 3 gives 3 >= 4 and fails. A licensed value of 0 fails
			// even for count 0.
			return LicenseLoader.NumberOfWinClients >= count + 1;
		}

		/// <summary>
		/// The same count-plus-one rule as CanAddConsole, checked against NumberOfMobileClients.
		/// </summary>
		public static bool CanAddMobileClient(int count)
		{
			return LicenseLoader.NumberOfMobileClients >= count + 1;
		}

		public static bool CanUseAESEncryption()
		{
			return LicenseLoader.AllowAESEncryption;
		}

		public static bool CanAddRepeater(int count)
		{
			return LicenseLoader.NumberOfRepeatersInBasicMototrboSystems >= (count + 1);
		}

		public static bool IsSerialValidForMasterRepeater(string serial)
		{
			// A null list accepts every serial, including null. A non-null but empty list rejects
			// every serial. The property is read twice here, so the validator is queried twice per
			// call.
			if (LicenseLoader.MasterRepeaterSerialNumbersInBasicMototrboSystems != null &&
				!LicenseLoader.MasterRepeaterSerialNumbersInBasicMototrboSystems.Contains(serial))
				return false;

			return true;
		}

		public static bool IsSerialValidForPeerRepeater(string serial)
		{
			// The same null-list rule as IsSerialValidForMasterRepeater, applied to the peer
			// repeater list.
			if (LicenseLoader.PeerRepeaterSerialNumbersInBasicMototrboSystems != null &&
				!LicenseLoader.PeerRepeaterSerialNumbersInBasicMototrboSystems.Contains(serial))
				return false;

			return true;
		}

		public static bool CanAddAgent(int count)
		{
			// The licensed agent count is read from the AllowToControlAgents feature (see
			// LicenseLoader.NumberOfAgents).
			return LicenseLoader.NumberOfAgents >= (count + 1);
		}

		public static bool IsSerialValidForAgent(string serial)
		{
			// The same null-list rule as IsSerialValidForMasterRepeater, applied to the agent
			// list.
			if (LicenseLoader.AgentSerialNumbers != null &&
				!LicenseLoader.AgentSerialNumbers.Contains(serial))
				return false;

			return true;
		}

		public static bool CanAddCapMaxElement(int count)
		{
			return LicenseLoader.NumberOfComponenetsInCapacityMaxSystems >= (count + 1);
		}

		public static bool IsSerialValidForCapMax(string serial)
		{
			// The same null-list rule as IsSerialValidForMasterRepeater, applied to the CapMax
			// list.
			if (LicenseLoader.CapMaxSerialNumbers != null &&
				!LicenseLoader.CapMaxSerialNumbers.Contains(serial))
				return false;

			return true;
		}

		public static bool IsDeveloperMode
		{
			get { return LicenseLoader.OnlyForDevelopers_DebugMode; }
		}

		public static bool IsDeveloperModeFor(LicenseInfo li)
		{
			return LicenseLoader.OnlyForDevelopers_DebugMode_For(li);
		}
	}

	/// <summary>
	/// Each property queries LicenseValidator on every read: integer limits come from
	/// GetFeatureDataInteger, serial lists from GetFeatureDataList, and flags from TestFeature.
	/// </summary>
	public class LicenseLoader
	{
		public static bool OnlyForDevelopers_DebugMode
		{
			get { return LicenseValidator.TestFeature(LicenseFeaturesV2.OnlyForDevelopers_DebugMode); }
		}

		public static bool OnlyForDevelopers_DebugMode_For(LicenseInfo li)
		{
			return LicenseValidator.TestFeature(li, LicenseFeaturesV2.OnlyForDevelopers_DebugMode);
		}

		public static int NumberOfComponenetsInCapacityMaxSystems
		{
			get
			{
				return LicenseValidator.GetFeatureDataInteger(LicenseFeaturesV2.NumberOfComponenetsInCapacityMaxSystems);
			}
		}

		public static List<string> CapMaxSerialNumbers
		{
			get
			{
				// The list is fetched only when TestFeature reports the feature. Otherwise null is
				// returned, which the serial checks in LicenseChecker treat as no restriction.
				// ToList gives each caller a new list.
				if (LicenseValidator.TestFeature(LicenseFeaturesV2.CapMaxSerialNumbers))
					return LicenseValidator.GetFeatureDataList(LicenseFeaturesV2.CapMaxSerialNumbers).ToList();
				else
					return null;
			}
		}
		public static List<string> AgentSerialNumbers
		{
			get
			{
				if (LicenseValidator.TestFeature(LicenseFeaturesV2.AgentSerialNumbers))
					return LicenseValidator.GetFeatureDataList(LicenseFeaturesV2.AgentSerialNumbers).ToList();
				else
					return null;
			}
		}
		public static int NumberOfAgents
		{
			get
			{
				// Reads the AllowToControlAgents feature, which is declared with
				// FeatureDataTypes.Count, so its data is a number rather than a flag.
				return LicenseValidator.GetFeatureDataInteger(LicenseFeaturesV2.AllowToControlAgents);
			}
		}

		public static List<string> PeerRepeaterSerialNumbersInBasicMototrboSystems
		{
			get
			{
				if (LicenseValidator.TestFeature(LicenseFeaturesV2.PeerRepeaterSerialNumbersInBasicMototrboSystems))
					return LicenseValidator.GetFeatureDataList(LicenseFeaturesV2.PeerRepeaterSerialNumbersInBasicMototrboSystems).ToList();
				else
					return null;
			}
		}

		public static List<string> MasterRepeaterSerialNumbersInBasicMototrboSystems
		{
			get
			{
				if (LicenseValidator.TestFeature(LicenseFeaturesV2.MasterRepeaterSerialNumbersInBasicMototrboSystems))
					return LicenseValidator.GetFeatureDataList(LicenseFeaturesV2.MasterRepeaterSerialNumbersInBasicMototrboSystems).ToList();
				else
					return null;
			}
		}

		public static int NumberOfRepeatersInBasicMototrboSystems
		{
			get
			{
				return LicenseValidator.GetFeatureDataInteger(LicenseFeaturesV2.NumberOfRepeatersInBasicMototrboSystems);
			}
		}

		public static bool AllowAESEncryption
		{
			get
			{
				return LicenseValidator.TestFeature(LicenseFeaturesV2.AllowAESEncryption);
			}
		}

		public static int NumberOfMobileClients
		{
			get
			{
				return LicenseValidator.GetFeatureDataInteger(LicenseFeaturesV2.NumberOfMobileClients);
			}
		}

		public static int NumberOfWinClients
		{
			get
			{
				return LicenseValidator.GetFeatureDataInteger(LicenseFeaturesV2.NumberOfWinClients);
			}
		}

		public static bool AllowToUseRSSIMap
		{
			get
			{
				return LicenseValidator.TestFeature(LicenseFeaturesV2.AllowToUseRSSIMap);
			}
		}
	}

	/// <summary>
	/// Declares each license feature once as a shared static instance; LicenseLoader passes these
	/// same instances to LicenseValidator.
	/// </summary>
	public static class LicenseFeaturesV2
	{
		public static readonly LicenseFeature AllowToUseRSSIMap = new LicenseFeature("AllowToUseRSSIMap", "Enable RSSI Map Report", false);
		public static readonly LicenseFeature NumberOfWinClients = new LicenseFeature("NumberOfWinClients", "Number of RalreNex Watch consoles", true, FeatureDataTypes.Count, 1, false);
		public static readonly LicenseFeature NumberOfMobileClients = new LicenseFeature("NumberOfMobileClients", "Number of RalreNex Watch mobile clients", true, FeatureDataTypes.Count, 0, false);
		public static readonly LicenseFeature AllowAESEncryption = new LicenseFeature("AllowAESEncryption", "AES 256 encryption", false);
		public static readonly LicenseFeature NumberOfRepeatersInBasicMototrboSystems = new LicenseFeature("NumberOfRepeatersInBasicMototrboSystems", "Number of repeaters in GALDEZO, CPSS, CPMS and ERDM systems", true, FeatureDataTypes.Count, 0, false);
		public static readonly LicenseFeature MasterRepeaterSerialNumbersInBasicMototrboSystems = new LicenseFeature("MasterRepeaterSerialNumbersInBasicMototrboSystems", "Serial numbers of master repeaters in GALDEZO, CPSS, CPMS and ERDM systems", false, FeatureDataTypes.StringList, new List<string>(), false);
		public static readonly LicenseFeature PeerRepeaterSerialNumbersInBasicMototrboSystems = new LicenseFeature("PeerRepeaterSerialNumbersInBasicMototrboSystems", "Serial numbers of PEER repeaters in GALDEZO, CPSS, CPMS and ERDM systems", false, FeatureDataTypes.StringList, new List<string>(), false);
		public static readonly LicenseFeature AllowToControlAgents = new LicenseFeature("AllowToControlAgents", "Number of Swift IP Gateways", true, FeatureDataTypes.Count, 0, false);
		public static readonly LicenseFeature AgentSerialNumbers = new LicenseFeature("AgentSerialNumbers", "Serial numbers of Swift IP Gateways", false, FeatureDataTypes.StringList, new List<string>(), false);
		public static readonly LicenseFeature NumberOfComponenetsInCapacityMaxSystems = new LicenseFeature("NumberOfComponenetsInCapacityMaxSystems", "Number of repeaters, DG, VRC and TC in Capacity Max systems", true, FeatureDataTypes.Count, 0, false);
		public static readonly LicenseFeature CapMaxSerialNumbers = new LicenseFeature("CapMaxSerialNumbers", "Serial numbers of VRCs", false, FeatureDataTypes.StringList, new List<string>(), false);
		public static readonly LicenseFeature OnlyForDevelopers_DebugMode = new LicenseFeature("OnlyForDevelopers_DebugMode", "Enable Debug Mode. FOR INTERNAL USE ONLY!", false);
		public static readonly LicenseFeature ServerType = new LicenseFeature("ServerType", "Server Type", true, FeatureDataTypes.Enumerator, new FeatureDataEnumeratorItem(0, "Default"), false);
		/// <summary>
		/// Builds a new array on each read, listing all thirteen features in declaration order.
		/// Changing the array does not affect the static fields.
		/// </summary>
		public static LicenseFeature[] Features
		{
			get
			{
				return
					new[]{
					AllowToUseRSSIMap,
					NumberOfWinClients,
					NumberOfMobileClients,
					AllowAESEncryption,
					NumberOfRepeatersInBasicMototrboSystems,
					MasterRepeaterSerialNumbersInBasicMototrboSystems,
					PeerRepeaterSerialNumbersInBasicMototrboSystems,
					AllowToControlAgents,
					AgentSerialNumbers,
					NumberOfComponenetsInCapacityMaxSystems,
					CapMaxSerialNumbers,
					OnlyForDevelopers_DebugMode,
					ServerType
					};
			}
		}
	}

	/// <summary>
	/// Adapts the CapMax element limit to ILicenseChecker for a VisitResult token supplied by the
	/// caller.
	/// </summary>
	public class MAXPeerLicenseChecker : ILicenseChecker
	{
		VisitResult m_token;

		/// <summary>
		/// A null token is rejected here, and m_token is assigned nowhere else, so Result is never
		/// null.
		/// </summary>
		public MAXPeerLicenseChecker(VisitResult token)
		{
			if (token == null)
				throw new ArgumentNullException("token");

			m_token = token;
		}

		public VisitResult Result
		{
			get
			{
				return m_token;
			}
		}

		/// <summary>
		/// Passes the value returned by the token's IncrementSystemCount to CanAddCapMaxElement.
		/// That check passes when NumberOfComponenetsInCapacityMaxSystems is at least this value
		/// plus one. The token method runs on every test.
		/// </summary>
		public bool TestCount()
		{
			return LicenseChecker.CanAddCapMaxElement(m_token.IncrementSystemCount());
		}

		/// <summary>
		/// Accepts every serial; this class checks only the count.
		/// </summary>
		public bool TestSerial(string serial)
		{
			return true;
		}
	}
}

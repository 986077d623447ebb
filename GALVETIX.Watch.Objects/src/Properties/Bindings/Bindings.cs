/*
 * Declares parameterless classes derived from ResourcesBindingExtension, each of which sets
 * ResourceKey in its constructor to the name of one entry in Resources. Every class name equals
 * its key string, and every key except Zone_Name's comes from nameof. The classes share no state
 * and need no call order: creating an instance fixes its key. They are grouped as detection rule
 * types, validation messages, system types, default configuration names and device types.
 */
using System.Windows;

namespace GALVETIX.Watch.Objects.Properties.Bindings
{
	/// <summary>
	/// Each class here is a markup extension whose only job is to set ResourceKey to one string in
	/// the Resources of this part; the base class does the lookup.
	/// </summary>
	public class Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed : ResourcesBindingExtension
	{
		/// <summary>
		/// With no parameters, this constructor lets markup create the extension without arguments,
		/// and the key cannot be changed by the caller at construction.
		/// </summary>
		public Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed()
		{
			// nameof ties the key to the generated resource property, so renaming or deleting that
			// resource breaks the build instead of showing a missing label at run time.
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed);
		}
	}
	/// <summary>
	/// This key and the one above name separate entries, so swapping the two nameof arguments would
	/// still build but would show each label in the other's place.
	/// </summary>
	public class Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable);
		}
	}
	/// <summary>
	/// nameof only checks that the member exists, so pointing this class at DatabaseFull by mistake
	/// would compile and show the wrong text.
	/// </summary>
	public class Enum_DefaultDetectionRuleType_DatabaseAlmostFull : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_DatabaseAlmostFull()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_DatabaseAlmostFull);
		}
	}
	public class Enum_DefaultDetectionRuleType_DatabaseFull : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_DatabaseFull()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_DatabaseFull);
		}
	}
	public class Enum_DefaultDetectionRuleType_DiskAlmostFull : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_DiskAlmostFull()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_DiskAlmostFull);
		}
	}
	public class Enum_DefaultDetectionRuleType_FailedLoginAttempt : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_FailedLoginAttempt()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_FailedLoginAttempt);
		}
	}
	public class Enum_DefaultDetectionRuleType_HighCPUUsage : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_HighCPUUsage()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_HighCPUUsage);
		}
	}
	public class Enum_DefaultDetectionRuleType_HighRAMUsage : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_HighRAMUsage()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_HighRAMUsage);
		}
	}
	/// <summary>
	/// This entry and NotStableConnectionToRadioSystems further down are distinct keys, each kept
	/// in step with its own class name.
	/// </summary>
	public class Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems);
		}
	}
	public class Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase);
		}
	}
	public class Enum_DefaultDetectionRuleType_MultipleLoginsBlocked : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_MultipleLoginsBlocked()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_MultipleLoginsBlocked);
		}
	}
	public class Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems);
		}
	}
	/// <summary>
	/// nameof yields the identifier exactly as written, so this key is
	/// "Enum_DefaultDetectionRuleType_RDACACLongFailure" with the capitals unchanged.
	/// </summary>
	public class Enum_DefaultDetectionRuleType_RDACACLongFailure : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_RDACACLongFailure()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_RDACACLongFailure);
		}
	}
	public class Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable);
		}
	}
	public class Enum_DefaultDetectionRuleType_RDACHardwareFailure : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_RDACHardwareFailure()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_RDACHardwareFailure);
		}
	}
	/// <summary>
	/// This is the last detection rule label; a new rule type needs its own class here and a
	/// matching Resources entry, or the build fails at nameof.
	/// </summary>
	public class Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights : ResourcesBindingExtension
	{
		public Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights()
		{
			ResourceKey = nameof(Resources.Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights);
		}
	}

	/// <summary>
	/// The key for this class is a literal string, so the compiler does not check it against the
	/// resources; renaming that resource entry would leave this label unresolved.
	/// </summary>
	public class Zone_Name : ResourcesBindingExtension
	{
		public Zone_Name()
		{
			// The string is the same text nameof(Resources.Zone_Name) would give, but a search for
			// uses of that resource member will not find this class.
			ResourceKey = "Zone_Name";
		}
	}
	/// <summary>
	/// This key is a separate entry from the Cfg_Default_Name_ classes below, although the prefix
	/// is shared.
	/// </summary>
	public class Cfg_Default_PnName : ResourcesBindingExtension
	{
		public Cfg_Default_PnName()
		{
			ResourceKey = nameof(Resources.Cfg_Default_PnName);
		}
	}
	/// <summary>
	/// The lowercase txt_ prefix stays in the class name because class name and key text are kept
	/// identical.
	/// </summary>
	public class txt_Validation_BaseIPDuplicated : ResourcesBindingExtension
	{
		public txt_Validation_BaseIPDuplicated()
		{
			ResourceKey = nameof(Resources.txt_Validation_BaseIPDuplicated);
		}
	}
	public class txt_Validation_ConnectionParametersDuplicated : ResourcesBindingExtension
	{
		public txt_Validation_ConnectionParametersDuplicated()
		{
			ResourceKey = nameof(Resources.txt_Validation_ConnectionParametersDuplicated);
		}
	}
	public class txt_Validation_LocalPortDuplicated : ResourcesBindingExtension
	{
		public txt_Validation_LocalPortDuplicated()
		{
			ResourceKey = nameof(Resources.txt_Validation_LocalPortDuplicated);
		}
	}
	/// <summary>
	/// Both empty-field messages below are separate entries, so the name and the network address
	/// checks can show different text.
	/// </summary>
	public class txt_Validation_NameEmpty : ResourcesBindingExtension
	{
		public txt_Validation_NameEmpty()
		{
			ResourceKey = nameof(Resources.txt_Validation_NameEmpty);
		}
	}
	public class txt_Validation_NetworkAddressEmpty : ResourcesBindingExtension
	{
		public txt_Validation_NetworkAddressEmpty()
		{
			ResourceKey = nameof(Resources.txt_Validation_NetworkAddressEmpty);
		}
	}
	public class txt_Validation_SiteIdDuplicated : ResourcesBindingExtension
	{
		public txt_Validation_SiteIdDuplicated()
		{
			ResourceKey = nameof(Resources.txt_Validation_SiteIdDuplicated);
		}
	}
	/// <summary>
	/// Like the other validation labels, this class only supplies the key; the check that decides
	/// when it is shown is not made here.
	/// </summary>
	public class txt_Validation_InvalidPort : ResourcesBindingExtension
	{
		public txt_Validation_InvalidPort()
		{
			ResourceKey = nameof(Resources.txt_Validation_InvalidPort);
		}
	}

	/// <summary>
	/// System type labels; each class name matches its resource key exactly, so XAML can refer to
	/// the key by its class name.
	/// </summary>
	public class Enum_SystemType_CapMax : ResourcesBindingExtension
	{
		/// <summary>
		/// The key text is "Enum_SystemType_CapMax", the member name exactly as written.
		/// </summary>
		public Enum_SystemType_CapMax()
		{
			ResourceKey = nameof(Resources.Enum_SystemType_CapMax);
		}
	}
	public class Enum_SystemType_Cp : ResourcesBindingExtension
	{
		public Enum_SystemType_Cp()
		{
			ResourceKey = nameof(Resources.Enum_SystemType_Cp);
		}
	}
	public class Enum_SystemType_Erdm : ResourcesBindingExtension
	{
		public Enum_SystemType_Erdm()
		{
			ResourceKey = nameof(Resources.Enum_SystemType_Erdm);
		}
	}
	public class Enum_SystemType_Galdezo : ResourcesBindingExtension
	{
		public Enum_SystemType_Galdezo()
		{
			ResourceKey = nameof(Resources.Enum_SystemType_Galdezo);
		}
	}
	public class Enum_SystemType_Lcp : ResourcesBindingExtension
	{
		public Enum_SystemType_Lcp()
		{
			ResourceKey = nameof(Resources.Enum_SystemType_Lcp);
		}
	}
	public class Enum_SystemType_Swift : ResourcesBindingExtension
	{
		public Enum_SystemType_Swift()
		{
			ResourceKey = nameof(Resources.Enum_SystemType_Swift);
		}
	}
	/// <summary>
	/// Enum_SystemType_Unknown and Enum_DeviceType_Unknown are different keys, so each group has
	/// its own Unknown label.
	/// </summary>
	public class Enum_SystemType_Unknown : ResourcesBindingExtension
	{
		public Enum_SystemType_Unknown()
		{
			ResourceKey = nameof(Resources.Enum_SystemType_Unknown);
		}
	}
	/// <summary>
	/// These default names use upper-case suffixes, so the key here is "Cfg_Default_Name_CP" while
	/// the system type key above is "Enum_SystemType_Cp"; the two must not be confused.
	/// </summary>
	public class Cfg_Default_Name_CP : ResourcesBindingExtension
	{
		public Cfg_Default_Name_CP()
		{
			ResourceKey = nameof(Resources.Cfg_Default_Name_CP);
		}
	}
	public class Cfg_Default_Name_ERDM : ResourcesBindingExtension
	{
		public Cfg_Default_Name_ERDM()
		{
			ResourceKey = nameof(Resources.Cfg_Default_Name_ERDM);
		}
	}
	public class Cfg_Default_Name_GALDEZO : ResourcesBindingExtension
	{
		public Cfg_Default_Name_GALDEZO()
		{
			ResourceKey = nameof(Resources.Cfg_Default_Name_GALDEZO);
		}
	}
	public class Cfg_Default_Name_LCP : ResourcesBindingExtension
	{
		public Cfg_Default_Name_LCP()
		{
			ResourceKey = nameof(Resources.Cfg_Default_Name_LCP);
		}
	}

	/// <summary>
	/// Device type labels, following the same rule that class name and resource key are kept
	/// identical.
	/// </summary>
	public class Enum_DeviceType_Application : ResourcesBindingExtension
	{
		/// <summary>
		/// The device type group keeps the Enum_DeviceType_ prefix in both class name and key.
		/// </summary>
		public Enum_DeviceType_Application()
		{
			ResourceKey = nameof(Resources.Enum_DeviceType_Application);
		}
	}
	public class Enum_DeviceType_CmbProxyRadio : ResourcesBindingExtension
	{
		public Enum_DeviceType_CmbProxyRadio()
		{
			ResourceKey = nameof(Resources.Enum_DeviceType_CmbProxyRadio);
		}
	}
	public class Enum_DeviceType_DataGw : ResourcesBindingExtension
	{
		public Enum_DeviceType_DataGw()
		{
			ResourceKey = nameof(Resources.Enum_DeviceType_DataGw);
		}
	}
	public class Enum_DeviceType_Radio : ResourcesBindingExtension
	{
		public Enum_DeviceType_Radio()
		{
			ResourceKey = nameof(Resources.Enum_DeviceType_Radio);
		}
	}
	/// <summary>
	/// This Unknown key belongs to the device type group and is distinct from the system type one
	/// above.
	/// </summary>
	public class Enum_DeviceType_Unknown : ResourcesBindingExtension
	{
		public Enum_DeviceType_Unknown()
		{
			ResourceKey = nameof(Resources.Enum_DeviceType_Unknown);
		}
	}
	public class Enum_DeviceType_VirtualId : ResourcesBindingExtension
	{
		public Enum_DeviceType_VirtualId()
		{
			ResourceKey = nameof(Resources.Enum_DeviceType_VirtualId);
		}
	}
	/// <summary>
	/// Adding a device type means adding both a class here and a Resources entry of the same name,
	/// since nameof fails to compile without the entry.
	/// </summary>
	public class Enum_DeviceType_WaveDevice : ResourcesBindingExtension
	{
		public Enum_DeviceType_WaveDevice()
		{
			ResourceKey = nameof(Resources.Enum_DeviceType_WaveDevice);
		}
	}
}

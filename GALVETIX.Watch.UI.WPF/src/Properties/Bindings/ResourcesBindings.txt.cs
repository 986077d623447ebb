/*
 * Declares fifty-four ResourcesBindingExtension subclasses, most with keys prefixed txt_ and the
 * last five prefixed txt with no underscore. As in the other bindings files, each class's
 * parameterless constructor is its only member. That constructor sets the inherited ResourceKey to
 * a literal equal to the class name. The classes are grouped only by name, as with the MapControl
 * and subscribers keys; they do not reference each other or share any state.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// txt_24x7
    /// </summary>
    public class txt_24x7 : ResourcesBindingExtension
    {
        public txt_24x7()
        { 
            // The key is the literal "txt_24x7", digits and the x included, identical to the class
            // name; nothing is computed from it here.
            ResourceKey = "txt_24x7";
        }

    }
    /// <summary>
    /// txt_Advanced
    /// </summary>
    public class txt_Advanced : ResourcesBindingExtension
    {
        public txt_Advanced()
        { 
            ResourceKey = "txt_Advanced";
        }

    }
    /// <summary>
    /// txt_And
    /// </summary>
    public class txt_And : ResourcesBindingExtension
    {
        public txt_And()
        { 
            // txt_And and other single-word keys each get a full class of their own; no shared
            // class takes the key as a parameter.
            ResourceKey = "txt_And";
        }
    }
    /// <summary>
    /// txt_Audio
    /// </summary>
    public class txt_Audio : ResourcesBindingExtension
    {
        public txt_Audio()
        { 
            ResourceKey = "txt_Audio";
        }
    }
    /// <summary>
    /// txt_AudioFileNameFormat
    /// </summary>
    public class txt_AudioFileNameFormat : ResourcesBindingExtension
    {
        public txt_AudioFileNameFormat()
        { 
            // The name suggests a format pattern, but the class stores only the key text; no file
            // name is built here.
            ResourceKey = "txt_AudioFileNameFormat";
        }
    }

    /// <summary>
    /// txt_AutomaticActions_AddNew
    /// </summary>
    public class txt_AutomaticActions_AddNew : ResourcesBindingExtension
    {
        public txt_AutomaticActions_AddNew()
        { 
            // txt_AutomaticActions_AddNew and txtAddNew near the end of the file are separate
            // classes with separate key strings, differing in prefix and underscore.
            ResourceKey = "txt_AutomaticActions_AddNew";
        }
    }
    /// <summary>
    /// txt_AutomaticActions_Notification
    /// </summary>
    public class txt_AutomaticActions_Notification : ResourcesBindingExtension
    {
        public txt_AutomaticActions_Notification()
        { 
            ResourceKey = "txt_AutomaticActions_Notification";
        }

    }
    /// <summary>
    /// txt_AutomaticActions_SetAllowed
    /// </summary>
    public class txt_AutomaticActions_SetAllowed : ResourcesBindingExtension
    {
        public txt_AutomaticActions_SetAllowed()
        { 
            // The three txt_AutomaticActions_ classes differ only in the suffix of their key
            // literal.
            ResourceKey = "txt_AutomaticActions_SetAllowed";
        }
    }
    /// <summary>
    /// txt_btnApply
    /// </summary>
    public class txt_btnApply : ResourcesBindingExtension
    {
        public txt_btnApply()
        { 
            // Button keys such as this one carry the btn marker inside the key, so the string
            // assigned is "txt_btnApply", not "txt_Apply".
            ResourceKey = "txt_btnApply";
        }
    }
    /// <summary>
    /// txt_btnApplyForAllTabs
    /// </summary>
    public class txt_btnApplyForAllTabs : ResourcesBindingExtension
    {
        public txt_btnApplyForAllTabs()
        { 
            // txt_btnApplyForAllTabs is a separate key from txt_btnApply; constructing one never
            // sets the other.
            ResourceKey = "txt_btnApplyForAllTabs";
        }
    }
    /// <summary>
    /// txt_btnReset
    /// </summary>
    public class txt_btnReset : ResourcesBindingExtension
    {
        public txt_btnReset()
        { 
            ResourceKey = "txt_btnReset";
        }
    }
    /// <summary>
    /// txt_Close
    /// </summary>
    public class txt_Close : ResourcesBindingExtension
    {
        public txt_Close()
        { 
            // As in the rest of the file, the base constructor runs before this assignment, so
            // this literal is the last value written to ResourceKey during construction.
            ResourceKey = "txt_Close";
        }
    }
    /// <summary>
    /// txt_FailedCalls
    /// </summary>
    public class txt_FailedCalls : ResourcesBindingExtension
    {
        public txt_FailedCalls()
        { 
            ResourceKey = "txt_FailedCalls";
        }
    }
    /// <summary>
    /// txt_FilenameFormatPrompt
    /// </summary>
    public class txt_FilenameFormatPrompt : ResourcesBindingExtension
    {
        public txt_FilenameFormatPrompt()
        { 
            // Only the key is stored; the prompt text, and any format it describes, is not part of
            // this class.
            ResourceKey = "txt_FilenameFormatPrompt";
        }
    }
    /// <summary>
    /// txt_Filter
    /// </summary>
    public class txt_Filter : ResourcesBindingExtension
    {
        public txt_Filter()
        { 
            ResourceKey = "txt_Filter";
        }
    }
    /// <summary>
    /// txt_FolderExportAudio
    /// </summary>
    public class txt_FolderExportAudio : ResourcesBindingExtension
    {
        public txt_FolderExportAudio()
        { 
            ResourceKey = "txt_FolderExportAudio";
        }
    }
    /// <summary>
    /// txt_From
    /// </summary>
    public class txt_From : ResourcesBindingExtension
    {
        public txt_From()
        { 
            // txt_From and txt_To, further down, are independent types; nothing here ties a from
            // value to a to value.
            ResourceKey = "txt_From";
        }
    }
    /// <summary>
    /// txt_General
    /// </summary>
    public class txt_General : ResourcesBindingExtension
    {
        public txt_General()
        { 
            // txt_General differs from txt_MapControl_general in prefix and in its capital G; both
            // literals copy their class names exactly.
            ResourceKey = "txt_General";
        }
    }
    /// <summary>
    /// txt_Help
    /// </summary>
    public class txt_Help : ResourcesBindingExtension
    {
        public txt_Help()
        { 
            ResourceKey = "txt_Help";
        }
    }
    /// <summary>
    /// txt_IncludeOnlyCallsReceivedFromRadio
    /// </summary>
    public class txt_IncludeOnlyCallsReceivedFromRadio : ResourcesBindingExtension
    {
        public txt_IncludeOnlyCallsReceivedFromRadio()
        { 
            // The long key is written out in full with no shortening; like every literal here, it
            // must match the class name letter for letter to follow the pattern of the other
            // classes.
            ResourceKey = "txt_IncludeOnlyCallsReceivedFromRadio";
        }
    }
    /// <summary>
    /// txt_Interference
    /// </summary>
    public class txt_Interference : ResourcesBindingExtension
    {
        public txt_Interference()
        { 
            ResourceKey = "txt_Interference";
        }
    }
    /// <summary>
    /// txt_Language
    /// </summary>
    public class txt_Language : ResourcesBindingExtension
    {
        public txt_Language()
        { 
            ResourceKey = "txt_Language";
        }
    }
    /// <summary>
    /// txt_MapConfigControl_description
    /// </summary>
    public class txt_MapConfigControl_description : ResourcesBindingExtension
    {
        public txt_MapConfigControl_description()
        { 
            // The three txt_MapConfigControl_ keys and the nine txt_MapControl_ keys that follow
            // use distinct prefixes; keep each new key under the prefix its class name uses.
            ResourceKey = "txt_MapConfigControl_description";
        }
    }
    /// <summary>
    /// txt_MapConfigControl_map
    /// </summary>
    public class txt_MapConfigControl_map : ResourcesBindingExtension
    {
        public txt_MapConfigControl_map()
        { 
            ResourceKey = "txt_MapConfigControl_map";
        }
    }
    /// <summary>
    /// txt_MapConfigControl_name
    /// </summary>
    public class txt_MapConfigControl_name : ResourcesBindingExtension
    {
        public txt_MapConfigControl_name()
        {
            // The literal ends in _name to match the class; the class holds no name value entered
            // by a user.
            ResourceKey = "txt_MapConfigControl_name";
        }
    }
    /// <summary>
    /// txt_MapControl_cacheFolder
    /// </summary>
    public class txt_MapControl_cacheFolder : ResourcesBindingExtension
    {
        public txt_MapControl_cacheFolder()
        { 
            ResourceKey = "txt_MapControl_cacheFolder";
        }
    }
    /// <summary>
    /// txt_MapControl_change
    /// </summary>
    public class txt_MapControl_change : ResourcesBindingExtension
    {
        public txt_MapControl_change()
        { 
            ResourceKey = "txt_MapControl_change";
        }
    }
    /// <summary>
    /// txt_MapControl_customUrl
    /// </summary>
    public class txt_MapControl_customUrl : ResourcesBindingExtension
    {
        public txt_MapControl_customUrl()
        { 
            // The class holds only the key name txt_MapControl_customUrl; no URL value is stored
            // or checked here.
            ResourceKey = "txt_MapControl_customUrl";
        }
    }
    /// <summary>
    /// txt_MapControl_example
    /// </summary>
    public class txt_MapControl_example : ResourcesBindingExtension
    {
        public txt_MapControl_example()
        { 
            ResourceKey = "txt_MapControl_example";
        }
    }
    /// <summary>
    /// txt_MapControl_general
    /// </summary>
    public class txt_MapControl_general : ResourcesBindingExtension
    {
        public txt_MapControl_general()
        { 
            ResourceKey = "txt_MapControl_general";
        }
    }
    /// <summary>
    /// txt_MapControl_interval
    /// </summary>
    public class txt_MapControl_interval : ResourcesBindingExtension
    {
        public txt_MapControl_interval()
        { 
            ResourceKey = "txt_MapControl_interval";
        }
    }
    /// <summary>
    /// txt_MapControl_mapApiKey
    /// </summary>
    public class txt_MapControl_mapApiKey : ResourcesBindingExtension
    {
        public txt_MapControl_mapApiKey()
        { 
            // The key refers to an API key setting by name only; no key value is held in this
            // class, just the resource key string.
            ResourceKey = "txt_MapControl_mapApiKey";
        }
    }

    /// <summary>
    /// txt_MapControl_mapType
    /// </summary>
    public class txt_MapControl_mapType : ResourcesBindingExtension
    {
        public txt_MapControl_mapType()
        { 
            ResourceKey = "txt_MapControl_mapType";
        }
    }
    /// <summary>
    /// txt_MapControl_updateMode
    /// </summary>
    public class txt_MapControl_updateMode : ResourcesBindingExtension
    {
        public txt_MapControl_updateMode()
        { 
            ResourceKey = "txt_MapControl_updateMode";
        }
    }
    /// <summary>
    /// txt_Maps
    /// </summary>
    public class txt_Maps : ResourcesBindingExtension
    {
        public txt_Maps()
        { 
            // txt_Maps is a separate key from txt_MapConfigControl_map; each constructor writes
            // only its own literal.
            ResourceKey = "txt_Maps";
        }
    }
    /// <summary>
    /// txt_Opt_Title
    /// </summary>
    public class txt_Opt_Title : ResourcesBindingExtension
    {
        public txt_Opt_Title()
        { 
            // The constructor runs once per instance and takes no input, so every txt_Opt_Title
            // carries the same key.
            ResourceKey = "txt_Opt_Title";
        }
    }
    /// <summary>
    /// txt_PlaybackDevices
    /// </summary>
    public class txt_PlaybackDevices : ResourcesBindingExtension
    {
        public txt_PlaybackDevices()
        { 
            ResourceKey = "txt_PlaybackDevices";
        }
    }
    /// <summary>
    /// txt_Presets
    /// </summary>
    public class txt_Presets : ResourcesBindingExtension
    {
        public txt_Presets()
        { 
            ResourceKey = "txt_Presets";
        }
    }
    /// <summary>
    /// txt_ReceivedFrom
    /// </summary>
    public class txt_ReceivedFrom : ResourcesBindingExtension
    {
        public txt_ReceivedFrom()
        { 
            ResourceKey = "txt_ReceivedFrom";
        }
    }
    /// <summary>
    /// txt_Settings
    /// </summary>
    public class txt_Settings : ResourcesBindingExtension
    {
        public txt_Settings()
        { 
            ResourceKey = "txt_Settings";
        }
    }
    /// <summary>
    /// txt_ShowLast
    /// </summary>
    public class txt_ShowLast : ResourcesBindingExtension
    {
        public txt_ShowLast()
        { 
            ResourceKey = "txt_ShowLast";
        }
    }
    /// <summary>
    /// txt_showRCM
    /// </summary>
    public class txt_showRCM : ResourcesBindingExtension
    {
        public txt_showRCM()
        { 
            // txt_showRCM starts its suffix with a lower-case s, while txt_ShowLast uses an
            // upper-case S; each literal keeps its class name's casing.
            ResourceKey = "txt_showRCM";
        }
    }
    /// <summary>
    /// txt_subscribers
    /// </summary>
    public class txt_subscribers : ResourcesBindingExtension
    {
        public txt_subscribers()
        { 
            // txt_subscribers is followed by four variants, All, ByMask, Range and Specified; each
            // variant is its own class, not an argument to this one.
            ResourceKey = "txt_subscribers";
        }
    }
    /// <summary>
    /// txt_subscribersAll
    /// </summary>
    public class txt_subscribersAll : ResourcesBindingExtension
    {
        public txt_subscribersAll()
        { 
            ResourceKey = "txt_subscribersAll";
        }
    }
    /// <summary>
    /// txt_subscribersByMask
    /// </summary>
    public class txt_subscribersByMask : ResourcesBindingExtension
    {
        public txt_subscribersByMask()
        { 
            ResourceKey = "txt_subscribersByMask";
        }
    }
    /// <summary>
    /// txt_subscribersRange
    /// </summary>
    public class txt_subscribersRange : ResourcesBindingExtension
    {
        public txt_subscribersRange()
        { 
            // No range bounds are stored here; the class contributes only the key
            // txt_subscribersRange.
            ResourceKey = "txt_subscribersRange";
        }
    }
    /// <summary>
    /// txt_subscribersSpecified
    /// </summary>
    public class txt_subscribersSpecified : ResourcesBindingExtension
    {
        public txt_subscribersSpecified()
        { 
            ResourceKey = "txt_subscribersSpecified";
        }
    }
    /// <summary>
    /// txt_To
    /// </summary>
    public class txt_To : ResourcesBindingExtension
    {
        public txt_To()
        { 
            ResourceKey = "txt_To";
        }
    }
    /// <summary>
    /// txt_Variables
    /// </summary>
    public class txt_Variables : ResourcesBindingExtension
    {
        public txt_Variables()
        { 
            // txt_Variables is the last txt_-prefixed key; the five classes after it use the txt
            // prefix without an underscore.
            ResourceKey = "txt_Variables";
        }
    }
    /// <summary>
    /// txtAccounts
    /// </summary>
    public class txtAccounts : ResourcesBindingExtension
    {
        public txtAccounts()
        { 
            // txtAccounts has no underscore after txt, and its literal matches that spelling, so
            // it does not share the txt_ prefix with the keys above.
            ResourceKey = "txtAccounts";
        }
    }
    /// <summary>
    /// txtAddCopy
    /// </summary>
    public class txtAddCopy : ResourcesBindingExtension
    {
        public txtAddCopy()
        { 
            ResourceKey = "txtAddCopy";
        }
    }
    /// <summary>
    /// txtAddEmailGroup
    /// </summary>
    public class txtAddEmailGroup : ResourcesBindingExtension
    {
        public txtAddEmailGroup()
        { 
            // The underscore-free keys follow the same rule as the rest of the file: the literal
            // equals the class name.
            ResourceKey = "txtAddEmailGroup";
        }
    }
    /// <summary>
    /// txtAddNew
    /// </summary>
    public class txtAddNew : ResourcesBindingExtension
    {
        public txtAddNew()
        { 
            ResourceKey = "txtAddNew";
        }
    }
    /// <summary>
    /// txtAddNotificationPreset
    /// </summary>
    public class txtAddNotificationPreset : ResourcesBindingExtension
    {
        public txtAddNotificationPreset()
        { 
            // txtAddNotificationPreset is the last class in the file and uses the same
            // single-assignment constructor; a class added after it needs no other change here.
            ResourceKey = "txtAddNotificationPreset";
        }
    }
}

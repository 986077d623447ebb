/*
 * Declares eighteen ResourcesBindingExtension subclasses, mostly for keys prefixed text_ or Text_,
 * plus three Enum_ChannelsSeriesType_ keys. Each has one parameterless constructor that assigns
 * the inherited ResourceKey a literal equal to the class name. The lower-case and upper-case
 * prefixes therefore stay distinct in the key strings as well as in the type names.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// text_AllMessages
    /// </summary>
    public class text_AllMessages : ResourcesBindingExtension
    {
        public text_AllMessages()
        { 
            // The assignment runs in the constructor body, after the base constructor, so this
            // literal is the last value written to ResourceKey during construction.
            ResourceKey = "text_AllMessages";
        }
    }
    /// <summary>
    /// text_ArsMessages
    /// </summary>
    public class text_ArsMessages : ResourcesBindingExtension
    {
        public text_ArsMessages()
        { 
            ResourceKey = "text_ArsMessages";
        }
    }
    /// <summary>
    /// text_channels
    /// </summary>
    public class text_channels : ResourcesBindingExtension
    {
        public text_channels()
        { 
            ResourceKey = "text_channels";
        }
    }

    /// <summary>
    /// Enum_ChannelsSeriesType_Busy
    /// </summary>
    public class Enum_ChannelsSeriesType_Busy : ResourcesBindingExtension
    {
        public Enum_ChannelsSeriesType_Busy()
        {
            // The three Enum_ChannelsSeriesType_ classes sit in this file although their prefix
            // differs; they share the namespace, so their placement has no effect.
            ResourceKey = "Enum_ChannelsSeriesType_Busy";
        }
    }

    /// <summary>
    /// Enum_ChannelsSeriesType_Disconnected
    /// </summary>
    public class Enum_ChannelsSeriesType_Disconnected : ResourcesBindingExtension
    {
        public Enum_ChannelsSeriesType_Disconnected()
        {
            ResourceKey = "Enum_ChannelsSeriesType_Disconnected";
        }
    }


    /// <summary>
    /// Enum_ChannelsSeriesType_All
    /// </summary>
    public class Enum_ChannelsSeriesType_All : ResourcesBindingExtension
    {
        public Enum_ChannelsSeriesType_All()
        {
            ResourceKey = "Enum_ChannelsSeriesType_All";
        }
    }
    /// <summary>
    /// text_Format_GoToTimeframe
    /// </summary>
    public class text_Format_GoToTimeframe : ResourcesBindingExtension
    {
        public text_Format_GoToTimeframe()
        { 
            // text_Format_GoToTimeframe uses a lower-case prefix while Text_GoTo_Blackouts below
            // uses an upper-case one; each key matches its own class name.
            ResourceKey = "text_Format_GoToTimeframe";
        }
    }
    /// <summary>
    /// Text_GoTo_Blackouts
    /// </summary>
    public class Text_GoTo_Blackouts : ResourcesBindingExtension
    {
        public Text_GoTo_Blackouts()
        { 
            ResourceKey = "Text_GoTo_Blackouts";
        }
    }
    /// <summary>
    /// Text_GoTo_LoadingLevels
    /// </summary>
    public class Text_GoTo_LoadingLevels : ResourcesBindingExtension
    {
        public Text_GoTo_LoadingLevels()
        { 
            ResourceKey = "Text_GoTo_LoadingLevels";
        }
    }
    /// <summary>
    /// Text_GoToEngineeringView
    /// </summary>
    public class Text_GoToEngineeringView : ResourcesBindingExtension
    {
        public Text_GoToEngineeringView()
        { 
            ResourceKey = "Text_GoToEngineeringView";
        }
    }
    /// <summary>
    /// text_GpsMessages
    /// </summary>
    public class text_GpsMessages : ResourcesBindingExtension
    {
        public text_GpsMessages()
        { 
            ResourceKey = "text_GpsMessages";
        }
    }
    /// <summary>
    /// text_NoData
    /// </summary>
    public class text_NoData : ResourcesBindingExtension
    {
        public text_NoData()
        { 
            // text_NoData and Text_NotEnoughRssiPackets are independent keys; neither class checks
            // any data count, and each just supplies its key.
            ResourceKey = "text_NoData";
        }

    }
    /// <summary>
    /// Text_NotEnoughRssiPackets
    /// </summary>
    public class Text_NotEnoughRssiPackets : ResourcesBindingExtension
    {
        public Text_NotEnoughRssiPackets()
        { 
            ResourceKey = "Text_NotEnoughRssiPackets";
        }
    }
    /// <summary>
    /// text_OtherMessages
    /// </summary>
    public class text_OtherMessages : ResourcesBindingExtension
    {
        public text_OtherMessages()
        { 
            ResourceKey = "text_OtherMessages";
        }
    }
    /// <summary>
    /// Text_slot1
    /// </summary>
    public class Text_slot1 : ResourcesBindingExtension
    {
        public Text_slot1()
        { 
            // The slot number is part of the class name and key, and no constructor takes a slot
            // number, so Text_slot1 and Text_slot2 are separate types.
            ResourceKey = "Text_slot1";
        }
    }
    /// <summary>
    /// Text_slot2
    /// </summary>
    public class Text_slot2 : ResourcesBindingExtension
    {
        public Text_slot2()
        { 
            ResourceKey = "Text_slot2";
        }
    }
    /// <summary>
    /// text_TimeFrame
    /// </summary>
    public class text_TimeFrame : ResourcesBindingExtension
    {
        public text_TimeFrame()
        { 
            ResourceKey = "text_TimeFrame";
        }
    }
    /// <summary>
    /// text_VoiceMessages
    /// </summary>
    public class text_VoiceMessages : ResourcesBindingExtension
    {
        public text_VoiceMessages()
        { 
            // The file ends with text_VoiceMessages, which follows the same pattern as
            // text_AllMessages, text_ArsMessages, text_GpsMessages and text_OtherMessages.
            ResourceKey = "text_VoiceMessages";
        }
    }
}

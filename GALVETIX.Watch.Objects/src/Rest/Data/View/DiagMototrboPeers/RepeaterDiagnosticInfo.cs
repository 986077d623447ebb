/*
 * Keeps a live diagnostic view of one repeater peer: its connection flag, alias, channel
 * personality, uptime, firmware version, serial number, a diagnostic data list and five nullable
 * readings. PropertyChanged is raised only when a setter receives a different value. An instance
 * is built in one of three ways: from an RDACState, whose fields map onto the full constructor;
 * from explicit values; or by Json.NET through the parameterless constructor. Update is the
 * refresh path. It copies the scalar fields from another instance, syncs the existing DiagData
 * list with the source's list, and then re-reads the slot RSSIs, AC voltage, PA output power and
 * VSWR from that synced list. The five readings are JsonIgnore, so within this file they get
 * values only through Update.
 */
using System;
using System.ComponentModel;
using System.Linq;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;

namespace GALVETIX.Watch.Objects.Rest.Data.View.DiagMototrboPeers
{
    public class RepeaterDiagnosticInfo : INotifyPropertyChanged
    {
        private bool m_isLoaded;

        private string m_cpsName;

        private PersonalityTypes m_chType;

        private TimeSpan m_uptime;

        private Version m_feVer;

        private string m_serial;

        public bool IsLoaded
        {
            get
            {
                return m_isLoaded;
            }
            set
            {
                if (value != m_isLoaded)
                {
                    m_isLoaded = value;
                    OnPropertyChanged("IsLoaded");
                }
            }
        }

        public string CPSName
        {
            get
            {
                return m_cpsName;
            }
            set
            {
                // String != compares contents, so assigning an equal string held in a different
                // object raises no event.
                if (value != m_cpsName)
                {
                    m_cpsName = value;
                    OnPropertyChanged("CPSName");
                }
            }
        }

        public PersonalityTypes ChType
        {
            get
            {
                return m_chType;
            }
            set
            {
                if (value != m_chType)
                {
                    m_chType = value;
                    OnPropertyChanged("ChType");
                }
            }
        }

        public TimeSpan Uptime
        {
            get
            {
                return m_uptime;
            }
            set
            {
                if (value != m_uptime)
                {
                    m_uptime = value;
                    OnPropertyChanged("Uptime");
                }
            }
        }

        public Version FWVer
        {
            get
            {
                return m_feVer;
            }
            set
            {
                // Version overloads != to compare version numbers, so an equal Version built
                // separately raises no event. Null against null also counts as equal.
                if (value != m_feVer)
                {
                    m_feVer = value;
                    OnPropertyChanged("FWVer");
                }
            }
        }

        public string Serial
        {
            get
            {
                return m_serial;
            }
            set
            {
                if (value != m_serial)
                {
                    m_serial = value;
                    OnPropertyChanged("Serial");
                }
            }
        }

        /// <summary>
        /// Update calls Sync on this list without a null check, so the list must stay non-null. The
        /// initializer covers the parameterless constructor, but the full constructor overwrites
        /// the list with whatever diagData it is given.
        /// </summary>
        public RepeaterDiagnosticDataList DiagData { get; set; } = RepeaterDiagnosticDataList.Empty;

        [JsonConstructor]
        public RepeaterDiagnosticInfo()
        {
        }
        
        /// <summary>
        /// The personality comes from GetChType, which reads the channel list. The other values are
        /// taken from the RDACState unchanged, so obj must be non-null.
        /// </summary>
        public RepeaterDiagnosticInfo(RDACState obj, RepeaterDiagnosticDataList diagData)
            : this(obj.Connected, obj.Alias, GetChType(obj), obj.WorkTime, obj.FWVersion, obj.SerialNumber, diagData)
        {
        }

        public RepeaterDiagnosticInfo(bool isLoaded, string cpsName, PersonalityTypes channelType, TimeSpan uptime, Version fwVer, string serial, RepeaterDiagnosticDataList diagData)
        {
            // Values go through the setters. No handler can be attached while the constructor
            // runs, so the PropertyChanged calls made here reach nobody.
            IsLoaded = isLoaded;
            CPSName = cpsName;
            ChType = channelType;
            Uptime = uptime;
            FWVer = fwVer;
            Serial = serial;
            DiagData = diagData;
        }

        /// <summary>
        /// Each read builds a new instance, so callers can change what they get without affecting
        /// anyone else who reads Empty.
        /// </summary>
        public static RepeaterDiagnosticInfo Empty => new RepeaterDiagnosticInfo();


        private double? m_slot1Rssi;

        private double? m_slot2Rssi;

        private double? m_acVoltageInVolt;

        private double? m_outputPowerInDbm;

        private double? m_vswr;

        [JsonIgnore]
        public double? Slot1Rssi
        {
            get => this.m_slot1Rssi;
            set
            {
                double? nullable1 = value;
                double? nullable2 = this.m_slot1Rssi;
                // Two values count as equal only when both are null or both hold the same number.
                // For example, going from null to 0.0 gives 0 == 0, but HasValue differs, so the
                // field is set and the event fires. A NaN never equals itself, so setting NaN
                // again fires the event every time.
                if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue)
                    return;
                this.m_slot1Rssi = value;
                this.OnPropertyChanged("Slot1Rssi");
            }
        }

        [JsonIgnore]
        public double? Slot2Rssi
        {
            get => this.m_slot2Rssi;
            set
            {
                double? nullable1 = value;
                double? nullable2 = this.m_slot2Rssi;
                if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue)
                    return;
                this.m_slot2Rssi = value;
                this.OnPropertyChanged("Slot2Rssi");
            }
        }

        [JsonIgnore]
        public double? AcVoltageInVolt
        {
            get => this.m_acVoltageInVolt;
            set
            {
                double? nullable1 = value;
                double? nullable2 = this.m_acVoltageInVolt;
                if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue)
                    return;
                this.m_acVoltageInVolt = value;
                this.OnPropertyChanged("AcVoltageInVolt");
            }
        }

        [JsonIgnore]
        public double? OutputPowerInDbm
        {
            get => this.m_outputPowerInDbm;
            set
            {
                // The operands are in the opposite order from the sibling setters. The comparison
                // is symmetric, so the result is the same.
                double? outputPowerInDbm1 = this.m_outputPowerInDbm;
                double? nullable1 = value;
                if (outputPowerInDbm1.GetValueOrDefault() == nullable1.GetValueOrDefault() & outputPowerInDbm1.HasValue == nullable1.HasValue)
                    return;
                this.m_outputPowerInDbm = value;
                this.OnPropertyChanged("OutputPowerInDbm");
            }
        }

        [JsonIgnore]
        public double? Vswr
        {
            get => this.m_vswr;
            set
            {
                double? nullable1 = value;
                double? nullable2 = this.m_vswr;
                if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue)
                    return;
                this.m_vswr = value;
                this.OnPropertyChanged("Vswr");
            }
        }

        public void Update(RepeaterDiagnosticInfo obj)
        {
            // Each assignment goes through its setter, so only fields whose value actually differs
            // notify listeners.
            IsLoaded = obj.IsLoaded;
            CPSName = obj.CPSName;
            ChType = obj.ChType;
            Uptime = obj.Uptime;
            FWVer = obj.FWVer;
            Serial = obj.Serial;


            // The list object held here is kept and synced from the source's list. The readings
            // below must be read after this call, or they would show the previous data.
            DiagData.Sync(obj.DiagData);

            // Each reading is pulled from the synced list by diagnostic type and passed through
            // its setter, so unchanged readings raise nothing.
            Slot1Rssi = DiagData[RepeaterDiagnosticTypes.Radio_Signal_Strength_Indicator_Slot1];
            Slot2Rssi = DiagData[RepeaterDiagnosticTypes.Radio_Signal_Strength_Indicator_Slot2];
            AcVoltageInVolt = DiagData[RepeaterDiagnosticTypes.AC_Voltage];
            OutputPowerInDbm = DiagData[RepeaterDiagnosticTypes.PA_Output_Power];
            Vswr = DiagData[RepeaterDiagnosticTypes.VSWR];

        }

        public string Dump()
        {
            // A null Serial concatenates as empty text.
            return "Diag data for mototrbo peer " + Serial;
        }
        private static PersonalityTypes GetChType(RDACState data)
        {
            // With no channel entries the personality is Unset. Otherwise the entry at ChannelNo
            // is used, with no range check here.
            if (data.ChannelInfoList.Any() == false)
                return PersonalityTypes.Unset;
            return data.ChannelInfoList[data.ChannelNo].PersonalityType;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region protected
        /// <summary>
        /// The setters pass their names explicitly. CallerMemberName fills in the calling member
        /// only when the argument is left out.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}

/*
 * Holds one repeater's diagnostic values as a bindable object: every setter goes through SetField,
 * which raises PropertyChanged only when the value really changes. Instances are built from an
 * RDACState plus a diagnostic list, or by Json.NET through the parameterless constructor, and are
 * later refreshed in place by Update from another instance. Update copies the serialized fields
 * and then reads the seven JsonIgnore values from DiagData, so those values are set only by Update
 * and stay null after construction or deserialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;

using RepeaterDiagnosticDataList =
    GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater.RepeaterDiagnosticDataList;

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    /// <summary>
    /// Diagnostic data for mototrbo repeater
    /// </summary>
    public class RepeaterDiagnosticInfo : INotifyPropertyChanged
    {
        private bool m_isLoaded;
        private string m_cpsName;
        private PersonalityTypes m_chType;
        private TimeSpan m_uptime;
        private Version m_feVer;
        private string m_serial;
        private double?  m_slot1Rssi;
        private double?  m_slot2Rssi;
        private double?  m_acVoltageInVolt;
        private double?  m_outputPowerInDbm;
        private double?  m_vswr;
        private double?  m_modemTemperature;
        private double?  m_pATemperature;
        /// <summary>
        /// Starts as RepeaterDiagnosticDataList.Empty so that Update can call Sync on DiagData for
        /// an object made by the parameterless constructor when the JSON has no DiagData.
        /// </summary>
        private RepeaterDiagnosticDataList m_diagData = Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater.RepeaterDiagnosticDataList.Empty;

        /// <summary>
        /// Json.NET creates the object here and then fills the public, non-ignored properties
        /// through their setters.
        /// </summary>
        [JsonConstructor]
        public RepeaterDiagnosticInfo()
        {
        }

        /// <summary>
        /// Takes the connected flag, alias, work time, firmware version and serial number from the
        /// state, and the channel type from GetChType. obj must not be null, because it is read
        /// before the chained constructor runs.
        /// </summary>
        public RepeaterDiagnosticInfo(RDACState obj, RepeaterDiagnosticDataList diagData): this(obj.Connected, obj.Alias, GetChType(obj),
                                                                                                obj.WorkTime, obj.FWVersion, obj.SerialNumber, diagData)
        {}

        public RepeaterDiagnosticInfo(bool isLoaded, string cpsName, PersonalityTypes channelType,
                                      TimeSpan uptime, Version fwVer, string serial, RepeaterDiagnosticDataList diagData)
        {
            IsLoaded = isLoaded;

            CPSName= cpsName;
           

            ChType = channelType;
            Uptime = uptime;
            FWVer = fwVer;
            Serial = serial;
            DiagData = diagData;
          
          
        }

        /// <summary>
        /// Builds a new instance on every read, so a caller can change the result without affecting
        /// anything else that read Empty.
        /// </summary>
        public static RepeaterDiagnosticInfo Empty => new();

        public bool IsLoaded
        {
            get => m_isLoaded;
            set => SetField(ref m_isLoaded, value);
        }

        public string CPSName
        {
            get => m_cpsName;
            set => SetField(ref m_cpsName, value);
        }


        /// <summary>
        /// Channel type
        /// </summary>
        public PersonalityTypes ChType
        {
            get => m_chType;
            set => SetField(ref m_chType, value);
        }

        /// <summary> Жизнь после перезагрузки </summary>
        public TimeSpan Uptime
        {
            get => m_uptime;
            set => SetField(ref m_uptime, value);
        }

        /// <summary> Версия прошивки </summary>
        public Version FWVer
        {
            get => m_feVer;
            set => SetField(ref m_feVer, value);
        }

        public string Serial
        {
            get => m_serial;
            set => SetField(ref m_serial, value);
        }
        

        public RepeaterDiagnosticDataList DiagData
        {
            get => m_diagData;
            set => SetField(ref m_diagData, value);
        }


        #region New diagnostic info (request list model RDAC)

        /// <summary>
        /// This value and the others in this region are not written to JSON, so a copy received as
        /// JSON carries them only inside DiagData. The receiver gets them back by passing that copy
        /// to Update on its own instance.
        /// </summary>
        [JsonIgnore]
        public double?  Slot1Rssi
        {
            get => m_slot1Rssi;
            set => SetField(ref m_slot1Rssi, value);
        }

        [JsonIgnore]
        public double? Slot2Rssi
        {
            get => m_slot2Rssi;
            set => SetField(ref m_slot2Rssi, value);
        }

        [JsonIgnore]
        public double? AcVoltageInVolt
        {
            get => m_acVoltageInVolt;
            set => SetField(ref m_acVoltageInVolt, value);
        }

        [JsonIgnore]
        public double? OutputPowerInDbm
        {
            get => m_outputPowerInDbm;
            set => SetField(ref m_outputPowerInDbm, value);
        }

        [JsonIgnore]
        public double? Vswr
        {
            get => m_vswr;
            set => SetField(ref m_vswr, value);
        }

        [JsonIgnore]
        public double? ModemTemperature
        {
            get => m_modemTemperature;
            set => SetField(ref m_modemTemperature, value);
        }

        [JsonIgnore]
        public double? PATemperature
        {
            get => m_pATemperature;
            set => SetField(ref m_pATemperature, value);
        }

        #endregion

        /// <summary>
        /// Copies another instance onto this one field by field, so listeners get PropertyChanged
        /// only for the values that differ. obj must not be null.
        /// </summary>
        public void Update(RepeaterDiagnosticInfo obj)
        {
            IsLoaded = obj.IsLoaded;
            CPSName = obj.CPSName;

            ChType = obj.ChType;
            Uptime = obj.Uptime;
            FWVer = obj.FWVer;
            Serial = obj.Serial;
            // Syncs the existing list in place instead of replacing it, so this object keeps its
            // own list instance. The readings below come from that synced list, not from obj.
            DiagData.Sync(obj.DiagData);
            // "readonly" properties break "Serialization" !
            // Thus I update the object and fire "PropertyChanged"
            Slot1Rssi = DiagData[RepeaterDiagnosticTypes.Radio_Signal_Strength_Indicator_Slot1];
            Slot2Rssi = DiagData[RepeaterDiagnosticTypes.Radio_Signal_Strength_Indicator_Slot2];
            AcVoltageInVolt = DiagData[RepeaterDiagnosticTypes.AC_Voltage];
            OutputPowerInDbm = DiagData[RepeaterDiagnosticTypes.PA_Output_Power];
            Vswr = DiagData[RepeaterDiagnosticTypes.VSWR];
            ModemTemperature = DiagData[RepeaterDiagnosticTypes.Modem_Temperature];
            PATemperature = DiagData[RepeaterDiagnosticTypes.PA_Temperature];
        }

        /// <summary>
        /// Names the repeater by serial only; no other field is included.
        /// </summary>
        public string Dump()
        {
            return $"Diag data for mototrbo peer {Serial}";
        }

        /// <summary>
        /// Returns Unset when the state has no channel entries. Otherwise it looks up the entry at
        /// ChannelNo and returns that entry's PersonalityType.
        /// </summary>
        private static PersonalityTypes GetChType(RDACState data)
        {
            if (!data.ChannelInfoList.Any())
                return PersonalityTypes.Unset;

            return data.ChannelInfoList[data.ChannelNo].PersonalityType;
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when EqualityComparer&lt;T&gt;.Default finds the values
        /// equal. For the nullable doubles that means two nulls or equal numbers; for Version it
        /// means equal components. Otherwise it stores the value and raises PropertyChanged with
        /// the caller's property name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}

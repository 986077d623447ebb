/*
 * Holds the settings of a Swift agent station and moves them to and from XML and binary form. The
 * settings are a radio ID, ports, a codec, logic pins, I/O, inbound and outbound regions and a
 * maintenance-mode end time. XML reading dispatches on the stored version. Major 0 reads an
 * attribute layout and builds pins from an IOConfig child, while major 1 picks a reader by its
 * minor number. The writers call the base first, and the binary reader must consume fields in the
 * exact order the binary writer emits them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Common.Helpers;
using GALVETIX.Logger;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Legacy;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent
{
    public class ConfigSwiftAgent : GALVETIX.Watch.Objects.Config.Base.ConfigBaseWatch, GALVETIX.Watch.Objects.Config.Base.IConfigBaseWithRegions
    {
		/// <summary>
		/// Sets the base Port to 8002 and a default host name. Every other default comes from the
		/// field and property initializers, which run before this body.
		/// </summary>
		public ConfigSwiftAgent()
		{
			Port = 8002;
			Hostname = "192.168.0.100";
		}

		/// <summary>
		/// Field initializers run before Deserialize, so any value the chosen reader does not set
		/// keeps its default, such as RadioID 64250.
		/// </summary>
		public ConfigSwiftAgent( XmlElement node ) {
			Deserialize( node );
		}
		
		public ConfigSwiftAgent( Guid id, string name, string host, int port, MonitoringLevel lvl, double? latitude, double? longitude, string color, DateTimeEx created, 
			List<IRegion> inboundRegions, List<IRegion> outboundRegions )
			: base(id, name, host, port, lvl, latitude, longitude, color, created )
		{
			// A null argument is skipped, so both region properties stay non-null lists. AddRange
			// copies the given elements in rather than keeping the caller's list.
			if( inboundRegions != null )
				InboundRegions.AddRange( inboundRegions );
			if( outboundRegions != null )
				OutboundRegions.AddRange( outboundRegions );
		}

		public int RadioID { get; set; } = 64250;
        public int VoicePort = 4000;
		public bool IgnoreVoiceData;
		
		/// <summary>
		/// Only the binary form carries UseInputPins and IO. Neither XML writer emits them, and no
		/// XML reader sets them.
		/// </summary>
		public bool UseInputPins { get; set; }
		
		public ConfigStationIO IO { get; set; } = new ConfigStationIO();
		
		public List<LogicPinInfo> Pins { get; set; }  = new List<LogicPinInfo>();
		
		public int LocalPort;
		public int LocalVoicePort{ get; set; } = 4000;

		public ushort AudioCodecId;

		public List<IRegion> InboundRegions { get; set; } = new List<IRegion>();

		public List<IRegion> OutboundRegions { get; set; } = new List<IRegion>();

		public DateTimeEx? MaintenanceModeEndTime { get; set; }

		public override ConfigType Type => ConfigType.SwiftAgent;

		/// <summary>
		/// Version 1.1 is routed by OnDeserialize to DeserializeV1_1. A new minor number needs its
		/// own case in DeserializeV1, because unknown minors throw.
		/// </summary>
		public override Version GetVersion() => new Version ( 1, 1 );

		public override void Accept( Func<IConfigVisitor> f )
		{
			base.Accept ( f );
			f().Visit ( this );
		}

		#region Serialize / Deserialize

		/// <summary>
		/// These element names must match the ones the V1 readers look up. MaintenanceModeEndTime
		/// is passed as the long from ToBinary, or as null when it is unset.
		/// </summary>
		public override void OnSerialize(XmlNode node)
		{
			base.OnSerialize ( node );

			Xml_Helper.AddValue ( node, "RadioID", RadioID );
			Xml_Helper.AddValue ( node, "VoicePort", VoicePort );
			Xml_Helper.AddValue ( node, "IgnoreVoiceData", IgnoreVoiceData );
			Xml_Helper.AddXmlObject ( node, Xml_Helper.SerializeListOfXmlObjects( "Pins", Pins.Cast<GALVETIX.Common.Interfaces.ISerializeXml>() ) );
			
			Xml_Helper.AddValue ( node, "LocalPort", LocalPort );
			Xml_Helper.AddValue ( node, "LocalVoicePort", LocalVoicePort );

			Xml_Helper.AddValue ( node, "AudioCodecId", AudioCodecId );

			Xml_Helper.AddXmlObject ( node, Xml_Helper.SerializeListOfXmlObjects ( "InboundRegions", InboundRegions.Cast<GALVETIX.Common.Interfaces.ISerializeXml>() ) );
			Xml_Helper.AddXmlObject ( node, Xml_Helper.SerializeListOfXmlObjects ( "OutboundRegions", OutboundRegions.Cast<GALVETIX.Common.Interfaces.ISerializeXml>() ) );

			Xml_Helper.AddValue ( node, "MaintenanceModeEndTime", MaintenanceModeEndTime?.ToBinary() ); 
		}

		/// <summary>
		/// Uses the same elements in the same order as OnSerialize, but builds them through the
		/// owning XmlDocument. A new field has to be added here, in OnSerialize and in the readers.
		/// </summary>
		public override void OnSerialize2( XmlDocument doc, XmlNode node)
		{
			base.OnSerialize2(doc, node);

			Xml_Helper2.AddValue(doc, node, "RadioID", RadioID);
			Xml_Helper2.AddValue(doc, node, "VoicePort", VoicePort);
			Xml_Helper2.AddValue(doc, node, "IgnoreVoiceData", IgnoreVoiceData);
			Xml_Helper2.AddListOfObjects( doc, node, "Pins", Pins.Cast<ISerializeXml2>().ToList() );

			Xml_Helper2.AddValue(doc, node, "LocalPort", LocalPort);
			Xml_Helper2.AddValue(doc, node, "LocalVoicePort", LocalVoicePort);

			Xml_Helper2.AddValue(doc, node, "AudioCodecId", AudioCodecId);

			Xml_Helper2.AddListOfObjects( doc, node, "InboundRegions", InboundRegions.Cast<ISerializeXml2>().ToList() );
			Xml_Helper2.AddListOfObjects( doc, node, "OutboundRegions", OutboundRegions.Cast<ISerializeXml2>().ToList() );

			Xml_Helper2.AddValue( doc, node, "MaintenanceModeEndTime", MaintenanceModeEndTime?.ToBinary() ); 
		}




		/// <summary>
		/// For example, version 0.x goes to the attribute reader, 1.1 goes through DeserializeV1 to
		/// DeserializeV1_1, and 2.0 throws ArgumentException.
		/// </summary>
		public override void OnDeserialize(XmlNode node, Version version)
		{
			switch (version.Major)
			{
				case 0:
					DeserializeV0(node);
					break;
				case 1:
					DeserializeV1(node, version);
					break;
				default:
					throw new ArgumentException(String.Format(Resources.exc_unknownConfFile, nameof(GetType)));
            }
        }

		/// <summary>
		/// The major-0 layout stores values as attributes. This reader skips the base reader, so it
		/// sets Guid, Name, Used, Hostname, Port and MonitoringLevel itself.
		/// </summary>
		private void DeserializeV0(XmlNode node)
		{
			{
				string str = L_XmlHelper.GetAttributeValue(node, NameGuid);
				if (!string.IsNullOrEmpty(str))
				{
					Guid = new Guid(str);
				}
			}

			Name = L_XmlHelper.GetAttributeValue(node, "Name");
			Used = bool.Parse(L_XmlHelper.GetAttributeValue(node, "Used", Used.ToString()));
			Hostname = L_XmlHelper.GetAttributeValue(node, "IPAddress", Hostname);
			Port = int.Parse(L_XmlHelper.GetAttributeValue(node, "Port", Port.ToString()));

			int tempInt;
			// TryParse keeps the current MonitoringLevel when the attribute is missing or not a
			// number. A numeric value is cast straight to the enum.
			if (int.TryParse(L_XmlHelper.GetAttributeValue(node, "MonitoringLevel"), out tempInt))
			{
				MonitoringLevel = (MonitoringLevel)tempInt;
			}

			RadioID = int.Parse(L_XmlHelper.GetAttributeValue(node, "RadioID"));
			VoicePort = int.Parse(L_XmlHelper.GetAttributeValue(node, "VoicePort", VoicePort.ToString()));
			IgnoreVoiceData = bool.Parse(L_XmlHelper.GetAttributeValue(node, "IsDataRadio"));

			// The IOConfig child is read into a local ConfigStationIO only to turn its channels
			// into pins. The IO property is left unchanged.
			ConfigStationIO io = new ConfigStationIO();
			XmlElement ioNode = node.SelectSingleNode( "IOConfig") as XmlElement;
			if (ioNode != null)
			{
				io.Config.Deserialize(ioNode);
			}

			// Inputs are appended before outputs. Inputs pass their StateOnAlarm and true, while
			// outputs pass true and false.
			foreach (var c in io.Config.Input)
			{
				Pins.Add(new LogicPinInfo(c.Id, c.StateOnAlarm, true, c.Name));
            }

			foreach (StationOutputConfig c in io.Config.Output)
			{
				Pins.Add(new LogicPinInfo(c.Id, true, false, c.Name));
			}

			LocalPort = int.Parse(L_XmlHelper.GetAttributeValue(node, "LocalPort", LocalPort.ToString()));
			// In major 0 this attribute is named VoiceLocalPort, whereas later versions use the
			// element LocalVoicePort.
			LocalVoicePort = int.Parse(L_XmlHelper.GetAttributeValue(node, "VoiceLocalPort", LocalVoicePort.ToString()));

			// Created is set to the load time, because this layout does not read it from the node.
			Created = DateTimeEx.Now;

		}

		/// <summary>
		/// The minor-version reader reads every field from the node. The fields are not read
		/// again after it, so the MaintenanceModeEndTime from FromBinary is kept for Minor 1.
		/// </summary>
		private void DeserializeV1(XmlNode node, Version version)
		{
			switch ( version.Minor )
			{
				case 0:
					DeserializeV1_0 ( node, version );
					break;
				case 1:
					DeserializeV1_1 ( node, version );
					break;
				default:
					throw new ArgumentException ( string.Format ( Resources.exc_unknownConfFile, nameof ( GetType ) ) );
			}
		}

		/// <summary>
		/// Differs from DeserializeV1_1 only in how it reads MaintenanceModeEndTime: as text
		/// through DateTimeEx.DeserializeXml, not as a binary long.
		/// </summary>
		private void DeserializeV1_0 ( XmlNode node, Version version )
		{
			base.OnDeserialize ( node, version );

			RadioID = Xml_Helper.GetSimpleValueInt ( node, "RadioID", RadioID );
			VoicePort = Xml_Helper.GetSimpleValueInt ( node, "VoicePort", VoicePort );
			IgnoreVoiceData = Xml_Helper.GetSimpleValueBool ( node, "IgnoreVoiceData", IgnoreVoiceData );
			// Pins and both region lists are replaced by new lists built from the node, not merged
			// with the existing ones.
			Pins = Xml_Helper.GetListXmlObjects<LogicPinInfo> ( node, "Pins" );
			LocalPort = Xml_Helper.GetSimpleValueInt ( node, "LocalPort", LocalPort );
			LocalVoicePort = Xml_Helper.GetSimpleValueInt ( node, "LocalVoicePort", LocalVoicePort );
			AudioCodecId = Xml_Helper.GetSimpleValueUShort ( node, "AudioCodecId", AudioCodecId );


			InboundRegions = Region.CreateList(node, "InboundRegions");
			OutboundRegions = Region.CreateList(node, "OutboundRegions");

			MaintenanceModeEndTime = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "MaintenanceModeEndTime")); 
		}

		private void DeserializeV1_1 ( XmlNode node, Version version )
		{
			base.OnDeserialize ( node, version );

			RadioID = Xml_Helper.GetSimpleValueInt ( node, "RadioID", RadioID );
			VoicePort = Xml_Helper.GetSimpleValueInt ( node, "VoicePort", VoicePort );
			IgnoreVoiceData = Xml_Helper.GetSimpleValueBool ( node, "IgnoreVoiceData", IgnoreVoiceData );
			Pins = Xml_Helper.GetListXmlObjects<LogicPinInfo> ( node, "Pins" );
			LocalPort = Xml_Helper.GetSimpleValueInt ( node, "LocalPort", LocalPort );
			LocalVoicePort = Xml_Helper.GetSimpleValueInt ( node, "LocalVoicePort", LocalVoicePort );
			AudioCodecId = Xml_Helper.GetSimpleValueUShort ( node, "AudioCodecId", AudioCodecId );
			InboundRegions = Region.CreateList(node, "InboundRegions");
			OutboundRegions = Region.CreateList(node, "OutboundRegions");

			// If the element is missing, the result is null and MaintenanceModeEndTime keeps its
			// prior value, which is null on a new object.
			var mmet = Xml_Helper.GetValueLong ( node, "MaintenanceModeEndTime" );
			if( mmet != null )
				MaintenanceModeEndTime = DateTimeEx.FromBinary ( mmet.Value );
		}


		#endregion

		#region Serialize / Deserialize Binary

		/// <summary>
		/// The wire layout is the base fields, then RadioID and VoicePort as Int32s, two one-byte
		/// bools, and the IO block. After that come Pins, LocalPort, LocalVoicePort, a two-byte
		/// AudioCodecId, both region lists and the nullable end time.
		/// </summary>
		protected override void OnSerialize( BinaryWriter writer )
		{
			base.OnSerialize ( writer );

			writer.Write ( RadioID );
			writer.Write ( VoicePort );
			writer.Write ( IgnoreVoiceData );
			writer.Write ( UseInputPins );
			IO.Serialize ( writer );

			writer.ExWrite ( Pins?.Cast<GALVETIX.Shared.Common.ISerializableObject>().ToList () );

			writer.Write ( LocalPort );
			writer.Write ( LocalVoicePort );

			writer.Write ( AudioCodecId );

			writer.ExWrite ( InboundRegions.Cast<GALVETIX.Shared.Common.ISerializableObject>().ToList () );
			writer.ExWrite ( OutboundRegions.Cast<GALVETIX.Shared.Common.ISerializableObject>().ToList () );

			writer.ExWrite ( MaintenanceModeEndTime );
		}

		protected override void OnDeserialize ( BinaryReader reader )
		{
			base.OnDeserialize ( reader );

			RadioID = reader.ReadInt32 ();
			VoicePort = reader.ReadInt32 ();
			IgnoreVoiceData = reader.ReadBoolean ();
			UseInputPins = reader.ReadBoolean ();
			IO = new ConfigStationIO( reader );

			// Each element is created through ConfigBase.Create. OfType then keeps only the
			// LogicPinInfo instances and drops nulls and any other type.
			Pins = reader.ExReadList ( ConfigBase.Create ).OfType< LogicPinInfo > ().ToList ();

			LocalPort = reader.ReadInt32 ();
			LocalVoicePort = reader.ReadInt32 ();

			AudioCodecId = reader.ReadUInt16 ();

			InboundRegions = reader.ExReadList ( Region.Create );
			OutboundRegions = reader.ExReadList ( Region.Create );

			MaintenanceModeEndTime = reader.ExReadNullableDateTimeEx ();
		}
		
		#endregion

		#region Proper

		/// <summary>
		/// Scalars are compared first. Each list is then compared by null state, count and
		/// element-wise Equals in order. A null list never equals an empty one, and the same pins
		/// in a different order are unequal. UseInputPins and IO are not compared.
		/// </summary>
		public override bool Equals( object obj )
		{
			if ( !base.Equals ( obj ) )
				return false;

			var cfg = obj as ConfigSwiftAgent;
			if ( cfg == null )
				return false;

			if ( RadioID != cfg.RadioID )
				return false;

			if ( VoicePort != cfg.VoicePort )
				return false;

			if ( IgnoreVoiceData != cfg.IgnoreVoiceData )
				return false;

			if ( ( Pins == null && cfg.Pins != null ) || ( Pins != null && cfg.Pins == null ) )
				return false;

			if ( Pins != null && cfg.Pins != null )
			{
				if ( Pins.Count != cfg.Pins.Count )
					return false;

				for ( int i = 0; i < Pins.Count; i++ )
					if ( !Pins[ i ].Equals ( cfg.Pins[ i ] ) )
						return false;
			}

			if ( LocalPort != cfg.LocalPort )
				return false;

			if ( LocalVoicePort != cfg.LocalVoicePort )
				return false;

			if ( AudioCodecId != cfg.AudioCodecId )
				return false;

			if ( ( InboundRegions == null && cfg.InboundRegions != null ) || ( InboundRegions != null && cfg.InboundRegions == null ) )
				return false;

			if ( InboundRegions != null && cfg.InboundRegions != null )
			{
				if ( InboundRegions.Count != cfg.InboundRegions.Count )
					return false;

				for ( int i = 0; i < InboundRegions.Count; i++ )
					if ( !InboundRegions[ i ].Equals ( cfg.InboundRegions[ i ] ) )
						return false;
			}

			if ( ( OutboundRegions == null && cfg.OutboundRegions != null ) || ( OutboundRegions != null && cfg.OutboundRegions == null ) )
				return false;

			if ( OutboundRegions != null && cfg.OutboundRegions != null )
			{
				if ( OutboundRegions.Count != cfg.OutboundRegions.Count )
					return false;

				for ( int i = 0; i < OutboundRegions.Count; i++ )
					if ( !OutboundRegions[ i ].Equals ( cfg.OutboundRegions[ i ] ) )
						return false;
			}

			// In this nullable comparison, two unset times are equal, while one set and one unset
			// time are not.
			if(MaintenanceModeEndTime != cfg.MaintenanceModeEndTime)
				return false;

			return true;
		}

		#endregion
	}
}

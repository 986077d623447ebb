/*
 * Three CapMax element configs each add their own settings on top of ConfigCapMaxElement. Every
 * writer and reader override calls the base first and then handles its own fields. As a result,
 * the subclass values always follow the base values in both XML and binary form. Accept runs the
 * base visit first, then calls f again so the visitor's overload for the concrete type receives
 * this object.
 */
using System.Collections.Generic;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Logger;
using GALVETIX.Shared.Status;
using System;
using GALVETIX.Shared.Common;
using System.IO;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.CapMax
{
	public class ConfigCapMaxTc : ConfigCapMaxElement
	{
		/// <summary>
		/// LocalPort is written after the base fields in both forms. In binary it takes four bytes
		/// as an Int32, which OnDeserialize reads back at the same position.
		/// </summary>
		public int LocalPort;

		public override ConfigType Type => ConfigType.CapMaxTc;

		public override void Accept ( Func< IConfigVisitor > f )
		{
			base.Accept ( f );
			f ().Visit ( this );
		}

		public override ApplicationTypes SystemType => ApplicationTypes.MAX_SystemTrunkController;

		public override void OnSerialize ( XmlNode node )
		{
			base.OnSerialize ( node );

			Xml_Helper.AddValue ( node, "LocalPort", LocalPort );
		}

		public override void OnSerialize2( XmlDocument doc, XmlNode node )
		{
			base.OnSerialize2( doc, node );

			Xml_Helper2.AddValue( doc, node, "LocalPort", LocalPort );
		}


		/// <summary>
		/// Both the 1.1 and 1.2 readers use this method, because both versions store LocalPort
		/// under the same element name. The current value is passed as the fallback.
		/// </summary>
		private void DeserializeV1_1content( XmlNode node )
		{
			LocalPort = Xml_Helper.GetSimpleValueInt ( node, "LocalPort", LocalPort );
		}

		protected override void DeserializeV1_1( XmlNode node )
		{
			base.DeserializeV1_1( node );
			DeserializeV1_1content( node );
		}

		protected override void DeserializeV1_2( XmlNode node )
		{
			base.DeserializeV1_2( node );
			DeserializeV1_1content( node );
		}

		/// <summary>
		/// The layout is the base fields followed by one Int32. OnDeserialize must read in exactly
		/// this order.
		/// </summary>
		protected override void OnSerialize( BinaryWriter writer )
		{
			base.OnSerialize( writer );
			writer.Write ( LocalPort );
		}

		protected override void OnDeserialize( BinaryReader reader )
		{
			base.OnDeserialize ( reader );
			LocalPort = reader.ReadInt32 ();
		}

		/// <summary>
		/// The base comparison runs first, so a differing base field rejects the match before
		/// LocalPort is checked.
		/// </summary>
		public override bool Equals ( object obj )
		{
			if ( !base.Equals ( obj ) )
				return false;

			var cfg = obj as ConfigCapMaxTc;
			if ( cfg == null )
				return false;
			if ( LocalPort != cfg.LocalPort )
				return false;

			return true;

		}
	}

	public class ConfigCapMaxVrc : ConfigCapMaxElement
	{
		public int LocalPort;
		public bool Encrypt;

		public override ConfigType Type => ConfigType.CapMaxVrc;

		public override ApplicationTypes SystemType => ApplicationTypes.MAX_VoiceGW;

		public override void Accept ( Func< IConfigVisitor > f )
		{
			base.Accept ( f );
			f ().Visit ( this );
		}

		public override void OnSerialize ( XmlNode node )
		{
			base.OnSerialize ( node );

			Xml_Helper.AddValue ( node, "LocalPort", LocalPort );
			Xml_Helper.AddValue ( node, "Encrypt", Encrypt );
		}

		public override void OnSerialize2( XmlDocument doc, XmlNode node )
		{
			base.OnSerialize2( doc, node );

			Xml_Helper2.AddValue( doc, node, "LocalPort", LocalPort );
			Xml_Helper2.AddValue( doc, node, "Encrypt", Encrypt );
		}


		private void DeserializeV1_1content( XmlNode node )
		{
			LocalPort = Xml_Helper.GetSimpleValueInt ( node, "LocalPort", LocalPort );
			Encrypt = Xml_Helper.GetSimpleValueBool ( node, "Encrypt", Encrypt );
		}

		protected override void DeserializeV1_1( XmlNode node )
		{
			base.DeserializeV1_1( node );
			DeserializeV1_1content( node );
		}

		protected override void DeserializeV1_2( XmlNode node )
		{
			base.DeserializeV1_2( node );
			DeserializeV1_1content( node );
		}

		/// <summary>
		/// The layout is the base fields, then LocalPort as four bytes and Encrypt as one byte.
		/// OnDeserialize reads them back in this order; a mismatch would shift every later value.
		/// </summary>
		protected override void OnSerialize( BinaryWriter writer )
		{
			base.OnSerialize( writer );
			writer.Write ( LocalPort );
			writer.Write ( Encrypt );
		}

		protected override void OnDeserialize( BinaryReader reader )
		{
			base.OnDeserialize ( reader );
			LocalPort = reader.ReadInt32 ();
			Encrypt = reader.ReadBoolean ();
		}

		public override bool Equals ( object obj )
		{
			if ( !base.Equals ( obj ) )
				return false;

			var cfg = obj as ConfigCapMaxVrc;
			if ( cfg == null )
				return false;

			if ( LocalPort != cfg.LocalPort )
				return false;
			if ( Encrypt != cfg.Encrypt )
				return false;

			return true;

		}

		public override string ToString () => base.ToString() + $" Encrypt = {Encrypt}";
	}

	public class ConfigCapMaxPeer : ConfigCapMaxElement
	{
		public override ConfigType Type => ConfigType.CapMaxPeer;

		public override ApplicationTypes SystemType => ApplicationTypes.Repeater;

		public ConfigCapMaxPeer()
		{

		}

		public ConfigCapMaxPeer( XmlElement node )
			: base( node )
		{
		}

		/// <summary>
		/// PeerId and HostName are not parameters of the base constructor, so they are set after it
		/// returns.
		/// </summary>
		public ConfigCapMaxPeer(Guid applicationId, ushort siteId, uint peerId, string name, string hostname, double? latitude, double? longitude, string color, List<IRegion> inbound,
			List<IRegion> outbound )
			: base(applicationId, siteId, name, latitude, longitude, color, inbound, outbound )
		{
			PeerId = peerId;
			HostName = hostname;
		}

		public override void Accept ( Func< IConfigVisitor > f )
		{
			base.Accept ( f );
			f ().Visit ( this );
		}
	}
}

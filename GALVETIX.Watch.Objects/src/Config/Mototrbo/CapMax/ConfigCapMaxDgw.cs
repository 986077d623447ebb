/*
 * Describes a CapMax data gateway element. It sets the config type and application type and adds
 * no fields, so all of its serialization is inherited from ConfigCapMaxElement.
 */
using GALVETIX.Common.Helpers;
using System;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.CapMax
{
	public class ConfigCapMaxDgw : ConfigCapMaxElement
	{
		public override ConfigType Type => ConfigType.CapMaxDgw;

		public override ApplicationTypes SystemType => ApplicationTypes.MAX_DataGW;

		public override void Accept ( Func< IConfigVisitor > f )
		{
			base.Accept ( f );
			f ().Visit ( this );
		}
	}
}

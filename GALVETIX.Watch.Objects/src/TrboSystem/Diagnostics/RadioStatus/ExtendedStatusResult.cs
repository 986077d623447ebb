/*
 * Carries one peer's extended status reading as a struct whose properties can only be set from
 * inside. It holds a site id, a peer id and nineteen optional measurements: two RSSI values,
 * voltages, currents, temperatures, output power and VSWR. Empty builds such a reading with only
 * the ids. Serialize and Deserialize use one layout: the two ids, then for each measurement in
 * declaration order a presence flag and, only when set, its value. Both methods must therefore
 * list the fields in the same order.
 */
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus
{
	public struct ExtendedStatusResult : ISerializableObject
	{
		public uint SiteId { get; private set; }

		public uint PeerId { get; private set; }

		/// <summary>
		/// Rssi1 and Rssi2 are floats and take 4 bytes on the stream; every other measurement is a
		/// double taking 8.
		/// </summary>
		public float? Rssi1 { get; private set; }

		public float? Rssi2 { get; private set; }

		public double? AcVoltageInVolt { get; private set; }

		public double? ControlVoltageInVolt { get; private set; }

		public double? DcCurrentInAmp { get; private set; }

		public double? ExciterCurrentSenseInAmp { get; private set; }

		public double? ExternalBatteryChargingCurrentInAmp { get; private set; }

		public double? ExternalBatteryChargingVoltageInVolt { get; private set; }

		public double? ExternalBatteryVoltageInVolt { get; private set; }

		public double? ModemCurrentInAmp { get; private set; }

		public double? ModemTemperatureInC { get; private set; }

		public double? ModemVoltageInVolt { get; private set; }

		public double? OutputPowerInDbm { get; private set; }

		public double? PaCurrent1InAmp { get; private set; }

		public double? PaCurrent2InAmp { get; private set; }

		public double? PaCurrent3InAmp { get; private set; }

		public double? PaCurrent4InAmp { get; private set; }

		public double? PaTemperatureInC { get; private set; }

		public double? Vswr { get; private set; }

		/// <summary>
		/// Stores each argument unchanged; no unit conversion or range check is done here.
		/// </summary>
		public ExtendedStatusResult(uint siteId, uint peerId,
			float? rssi1,
			float? rssi2,
			double? acVoltageInVolt,
			double? controlVoltageInVolt,
			double? dcCurrentInAmp,
			double? exciterCurrentSenseInAmp,
			double? externalBatteryChargingCurrentInAmp,
			double? externalBatteryChargingVoltageInVolt,
			double? externalBatteryVoltageInVolt,
			double? modemCurrentInAmp,
			double? modemTemperatureInC,
			double? modemVoltageInVolt,
			double? outputPowerInDbm,
			double? paCurrent1InAmp,
			double? paCurrent2InAmp,
			double? paCurrent3InAmp,
			double? paCurrent4InAmp,
			double? paTemperatureInC,
			double? vswr)
		{
			SiteId = siteId;
			PeerId = peerId;
			Rssi1 = rssi1;
			Rssi2 = rssi2;
			AcVoltageInVolt = acVoltageInVolt;
			ControlVoltageInVolt = controlVoltageInVolt;
			DcCurrentInAmp = dcCurrentInAmp;
			ExciterCurrentSenseInAmp = exciterCurrentSenseInAmp;
			ExternalBatteryChargingCurrentInAmp = externalBatteryChargingCurrentInAmp;
			ExternalBatteryChargingVoltageInVolt = externalBatteryChargingVoltageInVolt;
			ExternalBatteryVoltageInVolt = externalBatteryVoltageInVolt;
			ModemCurrentInAmp = modemCurrentInAmp;
			ModemTemperatureInC = modemTemperatureInC;
			ModemVoltageInVolt = modemVoltageInVolt;
			OutputPowerInDbm = outputPowerInDbm;
			PaCurrent1InAmp = paCurrent1InAmp;
			PaCurrent2InAmp = paCurrent2InAmp;
			PaCurrent3InAmp = paCurrent3InAmp;
			PaCurrent4InAmp = paCurrent4InAmp;
			PaTemperatureInC = paTemperatureInC;
			Vswr = vswr;
		}

		/// <summary>
		/// Chaining to this() zeroes every property first, which a struct constructor needs before
		/// it can call an instance method. Measurements whose flag reads false therefore stay null.
		/// </summary>
		public ExtendedStatusResult(BinaryReader reader)
			:	this()
		{
			Deserialize(reader);
		}

		/// <summary>
		/// Passes null for all nineteen measurements, so serializing the result writes 27 bytes: 4
		/// for each id plus one false flag per measurement.
		/// </summary>
		public static ExtendedStatusResult Empty(uint siteId, uint peerId)
		{
			return new ExtendedStatusResult(siteId, peerId, null, null, null, null, null, null,
				null, null, null, null, null, null, null, null, null, null, null, null, null);
		}

		/// <summary>
		/// Example sizes: with every value null, 27 bytes; with only Rssi1 set, 31; with all set, 8
		/// + 19 + 2×4 + 17×8 = 171 bytes.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			writer.Write(SiteId);
			writer.Write(PeerId);
			// hasValue is reused for each field in turn. The flag is written before the value so
			// the reader knows whether a value follows.
			var hasValue = Rssi1.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(Rssi1.Value);
			hasValue = Rssi2.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(Rssi2.Value);
			hasValue = AcVoltageInVolt.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(AcVoltageInVolt.Value);
			hasValue = ControlVoltageInVolt.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ControlVoltageInVolt.Value);
			hasValue = DcCurrentInAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(DcCurrentInAmp.Value);
			hasValue = ExciterCurrentSenseInAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ExciterCurrentSenseInAmp.Value);
			hasValue = ExternalBatteryChargingCurrentInAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ExternalBatteryChargingCurrentInAmp.Value);
			hasValue = ExternalBatteryChargingVoltageInVolt.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ExternalBatteryChargingVoltageInVolt.Value);
			hasValue = ExternalBatteryVoltageInVolt.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ExternalBatteryVoltageInVolt.Value);
			hasValue = ModemCurrentInAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ModemCurrentInAmp.Value);
			hasValue = ModemTemperatureInC.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ModemTemperatureInC.Value);
			hasValue = ModemVoltageInVolt.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(ModemVoltageInVolt.Value);
			hasValue = OutputPowerInDbm.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(OutputPowerInDbm.Value);
			hasValue = PaCurrent1InAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(PaCurrent1InAmp.Value);
			hasValue = PaCurrent2InAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(PaCurrent2InAmp.Value);
			hasValue = PaCurrent3InAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(PaCurrent3InAmp.Value);
			hasValue = PaCurrent4InAmp.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(PaCurrent4InAmp.Value);
			hasValue = PaTemperatureInC.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(PaTemperatureInC.Value);
			hasValue = Vswr.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(Vswr.Value);
		}

		/// <summary>
		/// Absent measurements are left as they were, not reset to null, so calling this on an
		/// already filled struct mixes old and new values; the reader constructor avoids that by
		/// zeroing first. As a struct method it changes only the variable it is called on, not
		/// copies taken from it.
		/// </summary>
		public void Deserialize(BinaryReader reader)
		{
			SiteId = reader.ReadUInt32();
			PeerId = reader.ReadUInt32();
			// ReadSingle must match the 4-byte float written for the two RSSI values; every later
			// field uses ReadDouble.
			if (reader.ReadBoolean())
				Rssi1 = reader.ReadSingle();
			if (reader.ReadBoolean())
				Rssi2 = reader.ReadSingle();
			if (reader.ReadBoolean())
				AcVoltageInVolt = reader.ReadDouble();
			if (reader.ReadBoolean())
				ControlVoltageInVolt = reader.ReadDouble();
			if (reader.ReadBoolean())
				DcCurrentInAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				ExciterCurrentSenseInAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				ExternalBatteryChargingCurrentInAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				ExternalBatteryChargingVoltageInVolt = reader.ReadDouble();
			if (reader.ReadBoolean())
				ExternalBatteryVoltageInVolt = reader.ReadDouble();
			if (reader.ReadBoolean())
				ModemCurrentInAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				ModemTemperatureInC = reader.ReadDouble();
			if (reader.ReadBoolean())
				ModemVoltageInVolt = reader.ReadDouble();
			if (reader.ReadBoolean())
				OutputPowerInDbm = reader.ReadDouble();
			if (reader.ReadBoolean())
				PaCurrent1InAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				PaCurrent2InAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				PaCurrent3InAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				PaCurrent4InAmp = reader.ReadDouble();
			if (reader.ReadBoolean())
				PaTemperatureInC = reader.ReadDouble();
			if (reader.ReadBoolean())
				Vswr = reader.ReadDouble();
		}
	}
}

using System.Collections.Generic;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Current levels of the input and output pins of a station, by pin id (true is ON).
	/// </summary>
	public class StationIOState
	{
		public Dictionary<int, bool> Input { get; } = new Dictionary<int, bool>();
		public Dictionary<int, bool> Output { get; } = new Dictionary<int, bool>();

		public void Clear()
		{
			Input.Clear();
			Output.Clear();
		}

		/// <summary>
		/// Takes the pin levels of source in place, so holders of this instance see them.
		/// </summary>
		public void Update(StationIOState source)
		{
			Clear();
			foreach (var pin in source.Input)
				Input[pin.Key] = pin.Value;
			foreach (var pin in source.Output)
				Output[pin.Key] = pin.Value;
		}
	}
}

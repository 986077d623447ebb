/*
 * Saves a DtoNode<IData> tree to a text file as a "version=N" header line followed by the tree's
 * JSON. Loading through the path constructor or From reads that header and deserializes the rest
 * only when the version is 0.
 */
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Helper;
using System;
using System.IO;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	public class DataTreeDto
	{
		private static readonly int s_version = 0;

		public DtoNode<IData> Tree { get; set; } = new DtoNode<IData>(new RootObject());

		public DataTreeDto(DtoNode<IData> tree)
		{
			Tree = tree;
		}

		public DataTreeDto(string path)
		{
			Load(path);
		}

		public DataTreeDto()
		{ }

		public static DataTreeDto From(string path)
		{
			return new DataTreeDto(path);
		}

		public static void Save(string path, DtoNode<IData> tree)
		{
			using (var filestream = File.Create(path))
			using (var sw = new StreamWriter(filestream))
			{
				sw.WriteLine("version=" + s_version);
				sw.Write(JsonSerializer.Write(tree));
			}
		}

		public void Save(string path)
		{
			Save(path, Tree);
		}

		private void Load(string path)
		{
			try
			{
				using (var streamreader = new StreamReader(path))
				{
					// The first line is split at '=', so "version=0" yields 0. Any other version
					// keeps the default root tree. Any failure while reading or parsing is caught,
					// which also leaves Tree as it was.
					if (Convert.ToInt32(streamreader.ReadLine().Split('=')[1]) == 0)
						Tree = JsonSerializer.ReadDtoTree(streamreader.ReadToEnd());
				}
			}
			catch
			{ }
		}

	}
}

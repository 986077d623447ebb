/*
 * Wraps Newtonsoft.Json with two shared settings objects: writing uses the write converters and
 * indented output, and reading uses the read converters. Trees are written as DtoNode graphs;
 * after each tree is read, FormParents restores the Parent links, so ancestor walks work on the
 * result.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Converters;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
    public static class JsonSerializer
    {
        private static JsonSerializerSettings s_w = new JsonSerializerSettings
        {
            Converters = Converters.Converters.Write,
            Formatting = Formatting.Indented,
        };

        private static JsonSerializerSettings s_r = new JsonSerializerSettings
        {
            Converters = Converters.Converters.Read,
        };

        public static string Write<T>(T obj)
        {
            return JsonConvert.SerializeObject(obj, s_w);
        }
       
        /// <summary>
        /// Chosen only when the argument's static type is IData; for a concrete type the generic
        /// Write&lt;T&gt; matches better, and a null then serialises as "null" instead of "".
        /// </summary>
        public static string Write(IData item)
        {
            if (item == null)
            {
                return "";
            }

            return JsonConvert.SerializeObject(item, s_w);
        }

        public static IData Read(string value)
        {
            return JsonConvert.DeserializeObject<IData>(value, s_r);
        }

        public static T Read<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value, s_r);
        }

        public static string Write(DtoNode<IData> tree)
        {
            if (tree == null)
            {
                return "";
            }

            return JsonConvert.SerializeObject(tree, s_w);
        }

        public static DtoNode<IData> ReadDtoTree(string value)
        {
            // The JSON text "null" gives a null node, and FormParents then throws
            // NullReferenceException.
            var node = JsonConvert.DeserializeObject<DtoNode<IData>>(value, s_r);
            node.FormParents();
            return node;
        }

        public static DtoNode<T> ReadDtoTree<T>(string value)
        {
            var node = JsonConvert.DeserializeObject<DtoNode<T>>(value, s_r);
            node.FormParents();
            return node;
        }

        /// <summary>
        /// Converts to a DtoNode first, so ITree and DtoNode trees share one JSON shape.
        /// </summary>
        public static string Write(ITree<IData> tree)
        {
            return Write(tree.ToDto());
        }

        public static ITree<IData> ReadTree(string value)
        {
            // Reads the DtoNode form, then rebuilds a NodeTree from it.
            return ReadDtoTree(value).ToTree();
        }

        public static string WriteList<T>(IEnumerable<T> items)
        {
            return JsonConvert.SerializeObject(items, s_w);
        }

        public static List<T> ReadList<T>(string value)
        {
            return JsonConvert.DeserializeObject<List<T>>(value, s_r);
        }

        public static DtoNode<ConfigBase> ReadConfigTree(string value)
        {
            var node = JsonConvert.DeserializeObject<DtoNode<ConfigBase>>(value, s_r);
            node.FormParents();
            return node;
        }

        public static string Write(ITree<ConfigBase> tree)
        {
            // A DtoNode<ConfigBase> matches no non-generic overload, so the generic Write<T> runs
            // and a null is not turned into "".
            return Write(tree.ToDto());
        }
    }
}

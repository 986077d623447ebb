/*
 * Checks the Xml_Helper read and write helpers through a sample type that stores each field kind.
 * It also checks that XmlElement trees round-trip with their per-node flags. Sample writes its
 * fields under a title element, and reads them back with a default for each one: empty or missing
 * values fall back to these defaults. Other tests show that missing or unreadable elements give
 * the caller's default, and that AddUpdateValue replaces a value rather than adding a second one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Tree.Model.TreeCollection.Serialization;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class XmlHelperTests
    {
        private enum Kind { None, Repeater, Console }

        /// <summary>
        /// Serializes to an XML string under the given title and reads back from one, so a tree
        /// node can hold it as its data.
        /// </summary>
        private class Sample : ISerializeXml
        {
            public string Name;
            public int Port;
            public double Level;
            public Guid Id;
            public TimeSpan Timeout;
            public Kind Kind;
            public List<string> Keys = new List<string>();

            public string SerializeXml(string title)
            {
                var doc = new XmlDocument();
                var node = doc.CreateElement(title);
                doc.AppendChild(node);
                Xml_Helper.AddValue(node, "Name", Name);
                Xml_Helper.AddValue(node, "Port", Port);
                Xml_Helper.AddValue(node, "Level", Level);
                Xml_Helper.AddValue(node, "Id", Id);
                Xml_Helper.AddValue(node, "Timeout", Timeout);
                Xml_Helper.AddValue(node, "Kind", Kind);
                Xml_Helper.AddListOfObjects(node, "Keys", Keys);
                return Xml_Helper.SerializeXml(doc);
            }

            public void DeserializeXml(string xml)
            {
                // FirstChild is the title element written by SerializeXml, whatever the title was.
                var node = Xml_Helper.LoadXmlDocum(xml).FirstChild;
                Name = Xml_Helper.GetValueStr(node, "Name");
                // -1, NaN and TimeSpan.Zero are the values a missing or unreadable element gives.
                Port = Xml_Helper.GetSimpleValueInt(node, "Port", -1);
                Level = Xml_Helper.GetSimpleValueDouble(node, "Level", double.NaN);
                Id = Xml_Helper.GetSimpleValueGuid(node, "Id");
                Timeout = Xml_Helper.GetSimpleValueTimeSpan(node, "Timeout", TimeSpan.Zero);
                Kind = Xml_Helper.GetValueEnum(node, "Kind", Kind.None);
                Keys = Xml_Helper.GetValuesStringList(node, "Keys");
            }
        }

        private static Sample Load(string xml)
        {
            var s = new Sample();
            s.DeserializeXml(xml);
            return s;
        }

        [Fact]
        public void TreeOfObjects_RoundTripsThroughXmlElement()
        {
            var rootData = new Sample { Name = "root", Port = 4019, Level = -87.25, Id = Guid.NewGuid(), Timeout = TimeSpan.FromSeconds(90), Kind = Kind.Console,
                Keys = { "<key><Id>1</Id></key>", "52.1|4.3" } };
            var root = new XmlElement<Sample>(rootData, null, true);
            // The asserts below expect the copy to have IsChecked null and IsExpanded true, and
            // its child IsChecked true.
            root.AppendChild(new Sample { Name = "child" }, true, false);

            // Load rebuilds each node's Sample from its XML fragment while the tree is read.
            var copy = new XmlElement<Sample>(root.SerializeXml("Tree"), Load);

            // Sample has no Equals, so the two are compared by their serialized forms under one
            // title.
            Assert.Equal(rootData.SerializeXml("x"), copy.Data.SerializeXml("x"));
            Assert.Null(copy.IsChecked);
            Assert.True(copy.IsExpanded);
            Assert.Equal("child", copy.Children.Single().Data.Name);
            Assert.True(copy.Children.Single().IsChecked);
        }

        [Fact]
        public void MissingOrUnreadableValues_GiveTheDefault()
        {
            // Port "many" is not an int, and the test expects Flag "yes" not to read as a bool.
            var node = Xml_Helper.LoadXmlDocum("<a><Port>many</Port><Flag>yes</Flag></a>").FirstChild;

            Assert.Equal(7, Xml_Helper.GetSimpleValueInt(node, "Port", 7));
            // The nullable getter gives null for a missing element, where the simple getters give
            // the default.
            Assert.Null(Xml_Helper.GetValueInt(node, "Missing"));
            Assert.False(Xml_Helper.GetSimpleValueBool(node, "Flag", false));
            Assert.Equal("d", Xml_Helper.GetValueStr(node, "Missing", "d"));
            // A missing list element gives an empty list rather than null.
            Assert.Empty(Xml_Helper.GetListXmlObjects(node, "Missing"));
            // The factory runs only because the element is missing, and its object is returned.
            Assert.Equal("fallback", Xml_Helper.GetXmlObjectOrDefault(node, "Missing", () => new Sample { Name = "fallback" }).Name);
        }

        [Fact]
        public void AddUpdateValue_ReplacesTheValue()
        {
            var node = Xml_Helper.LoadXmlDocum("<a/>").FirstChild;
            // The second call replaces the first value in place, so one child remains and it reads
            // true.
            Xml_Helper.AddUpdateValue(node, "IsNull", false);
            Xml_Helper.AddUpdateValue(node, "IsNull", true);

            Assert.Equal(1, node.ChildNodes.Count);
            Assert.True(Xml_Helper.GetValueBool(node, "IsNull"));
        }
    }
}

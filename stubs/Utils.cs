// Stand-in for the GeneXus .NET runtime (GeneXus.Utils): strings, dates, files, collections, SDT
// XML and the message list that the procedures use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using GeneXus.Application;

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		/// <summary>Compares ordinally, ignoring trailing blanks.</summary>
		public static int StrCmp(string left, string right) => Math.Sign(string.CompareOrdinal((left ?? "").TrimEnd(' '), (right ?? "").TrimEnd(' ')));

		public static string Trim(string text) => (text ?? "").Trim(' ');

		public static string RTrim(string text) => (text ?? "").TrimEnd(' ');

		public static string Upper(string text) => (text ?? "").ToUpperInvariant();

		/// <summary>The number with the given decimals, right-aligned to the length.</summary>
		public static string Str(decimal value, int length, int decimals) => Math.Round(value, decimals).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);
	}

	public static class DateTimeUtil
	{
		public static DateTime Today(IGxContext context) => DateTime.Today;
	}

	public static class GXUtil
	{
		public static void SaveToEventLog(string source, Exception e) => Console.Error.WriteLine(source + ": " + e);

		public static string UrlEncode(string text) => Uri.EscapeDataString(text);
	}

	/// <summary>Messages queued for the page, in order.</summary>
	public class msglist
	{
		public List<string> Items { get; } = new List<string>();

		public void addItem(string text) => Items.Add(text);
	}

	/// <summary>A file named relative to the folder given, or by its full path.</summary>
	public class GxFile
	{
		private readonly string folder;

		static GxFile()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		}

		public GxFile(string folder)
		{
			this.folder = folder;
		}

		public string Source { get; set; } = "";

		private string FullName => Path.Combine(folder, Source);

		public bool Exists() => File.Exists(FullName);

		public void Copy(string destination) => File.Copy(FullName, Path.Combine(folder, destination), true);

		/// <summary>A missing file gives no lines.</summary>
		public GxSimpleCollection<string> ReadAllLines(string encoding)
		{
			GxSimpleCollection<string> lines = new GxSimpleCollection<string>();
			if (Exists())
			{
				foreach (string line in File.ReadAllLines(FullName, Encoding.GetEncoding(encoding)))
					lines.Add(line, 0);
			}
			return lines;
		}
	}

	/// <summary>A 1-based list.</summary>
	public class GxSimpleCollection<T>
	{
		protected readonly List<T> items = new List<T>();

		public int Count => items.Count;

		public void Clear() => items.Clear();

		/// <summary>Index 0 appends; any other index inserts at that position.</summary>
		public void Add(T item, int index)
		{
			if (index == 0)
				items.Add(item);
			else
				items.Insert(index - 1, item);
		}

		public T Item(int index) => items[index - 1];

		public string GetString(int index) => Convert.ToString(items[index - 1], CultureInfo.InvariantCulture);

		public decimal GetNumeric(int index) => Convert.ToDecimal(items[index - 1], CultureInfo.InvariantCulture);
	}

	/// <summary>A 1-based list of SDT items, read from XML by the item name and namespace.</summary>
	public class GXBaseCollection<T> : GxSimpleCollection<T> where T : GxUserType
	{
		private readonly XName itemName;

		public GXBaseCollection(IGxContext context, string itemName, string nameSpace)
		{
			this.itemName = XName.Get(itemName, nameSpace);
		}

		/// <summary>Replaces the items with those in the XML; "" gives none.</summary>
		public bool FromXml(string xml, Object messages, string name, string nameSpace)
		{
			items.Clear();
			if (string.IsNullOrEmpty(xml))
				return false;
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			foreach (XElement item in XElement.Parse(xml).Elements(itemName))
				items.Add((T)serializer.Deserialize(item.CreateReader()));
			return true;
		}
	}

	/// <summary>Base of the SDTs: their XML is that of XmlSerializer.</summary>
	public abstract class GxUserType
	{
		public string ToXml(bool includeHeader, bool includeState, string name, string nameSpace)
		{
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = !includeHeader }))
				new XmlSerializer(GetType()).Serialize(writer, this);
			return text.ToString();
		}

		/// <summary>Takes every property from the XML; "" leaves the object as it is.</summary>
		public bool FromXml(string xml, Object messages, string name, string nameSpace)
		{
			if (string.IsNullOrEmpty(xml))
				return false;
			Object read = new XmlSerializer(GetType()).Deserialize(new StringReader(xml));
			foreach (var property in GetType().GetProperties())
				property.SetValue(this, property.GetValue(read));
			return true;
		}
	}
}

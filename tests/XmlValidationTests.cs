using System;
using System.IO;
using CYVETO.CYVETOFramework.ValidaceXML;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Part 009: an XML file validated against its XSD schema, with the errors counted.
	/// </summary>
	public class XmlValidationTests
	{
		[Fact]
		public void ValidujXML_CountsSchemaErrors()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			string xsd = Path.Combine(dir, "a.xsd");
			File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='a'><xs:complexType><xs:sequence>"
				+ "<xs:element name='b' type='xs:int' maxOccurs='unbounded'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
			string dobry = Path.Combine(dir, "dobry.xml"), spatny = Path.Combine(dir, "spatny.xml");
			File.WriteAllText(dobry, "<a><b>1</b><b>2</b></a>");
			File.WriteAllText(spatny, "<a><b>x</b><b>2</b></a>");

			XSDValidace validace = new XSDValidace();
			Assert.True(validace.ValidujXML(dobry, new[] { xsd }, DateTime.Now, "test", "Test", -1, null, null));
			Assert.Equal(0, validace.PocetChyb);

			Assert.False(validace.ValidujXML(spatny, new[] { xsd }, DateTime.Now, "test", "Test", -1, null, null));
			Assert.Equal(1, validace.PocetChyb);
		}
	}
}

/*
 * Checks two XML tools on files written to a fresh temporary folder for each test. XSDValidace
 * validates a file against an XSD and reports the error count in PocetChyb after each call.
 * XSLTransform runs a stylesheet over a file and gives its messages through GetProtokol.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using CYVETO.CYVETOFramework.ValidaceXML;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Part 009: an XML file validated against its XSD schema, with the errors counted; an XML file
	/// checked by an XSL transform that writes its errors into a protocol.
	/// </summary>
	public class XmlValidationTests
	{
		[Fact]
		public void ValidujXML_CountsSchemaErrors()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			string xsd = Path.Combine(dir, "a.xsd");
			// The schema lets root a hold any number of b elements, each typed xs:int.
			File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='a'><xs:complexType><xs:sequence>"
				+ "<xs:element name='b' type='xs:int' maxOccurs='unbounded'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
			string dobry = Path.Combine(dir, "dobry.xml"), spatny = Path.Combine(dir, "spatny.xml");
			File.WriteAllText(dobry, "<a><b>1</b><b>2</b></a>");
			File.WriteAllText(spatny, "<a><b>x</b><b>2</b></a>");

			XSDValidace validace = new XSDValidace();
			Assert.True(validace.ValidujXML(dobry, new[] { xsd }, DateTime.Now, "test", "Test", -1, null, null));
			Assert.Equal(0, validace.PocetChyb);

			// This file differs only in its first b, "x", which is not an xs:int, so exactly one
			// schema error is expected.
			Assert.False(validace.ValidujXML(spatny, new[] { xsd }, DateTime.Now, "test", "Test", -1, null, null));
			Assert.Equal(1, validace.PocetChyb);
		}

		[Fact]
		public void XSLTransform_ProtokolAChybaVstupu()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			string xslt = Path.Combine(dir, "kontrola.xslt");
			// The select keeps each b whose number() is NaN, since NaN is the only value not equal
			// to itself; each one writes one "Chyba" line to the text output.
			File.WriteAllText(xslt, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output method='text'/>"
				+ "<xsl:template match='/'><xsl:for-each select='//b[not(number(.) = number(.))]'>Chyba: hodnota <xsl:value-of select='.'/> neni cislo\n</xsl:for-each>"
				+ "</xsl:template></xsl:stylesheet>");
			string dobry = Path.Combine(dir, "dobry.xml"), spatny = Path.Combine(dir, "spatny.xml"), poskozeny = Path.Combine(dir, "poskozeny.xml");
			File.WriteAllText(dobry, "<a><b>1</b><b>2</b></a>");
			File.WriteAllText(spatny, "<a><b>x</b><b>2</b></a>");
			// The a element is never closed, so this file is not well-formed XML.
			File.WriteAllText(poskozeny, "<a><b>1</b>");

			Assert.True(new XSLTransform(dobry, xslt).Transform(dobry, xslt, Encoding.UTF8));
			XSLTransform transformace = new XSLTransform(spatny, xslt);
			Assert.False(transformace.Transform(spatny, xslt, Encoding.UTF8));
			// Only "x" fails the numeric test here, because "2" converts to a number, so the
			// protocol must carry that one message.
			Assert.Contains("Chyba: hodnota x neni cislo", transformace.GetProtokol(DateTime.Now, "test", "Test"));

			// a damaged file: the error of the transform's own thread comes back to the caller
			Assert.Throws<XmlException>(() => new XSLTransform(poskozeny, xslt).Transform(poskozeny, xslt, Encoding.UTF8));
		}
	}
}

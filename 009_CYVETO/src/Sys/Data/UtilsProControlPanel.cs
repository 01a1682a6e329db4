/*
 * Builds text fragments of .NET Remoting channel configuration. The server method writes a channel
 * element with server providers. The client method writes a channel element with client providers,
 * then reuses the server method with the channel wrapper turned off to append a serverProviders
 * block inside the same element. Output is plain concatenated text with CRLF line ends and no
 * escaping of the inserted port or machine name.
 */
using System;

namespace CYVETO.Sys.Data
{
	public class UtilsProControlPanel
	{
		public static string VytvorChannelyNaServeru(bool vytvorClientskouCast, string typ, bool zipSink, bool cryptSink, bool logSink	, string cisloPortu,bool bezKanalu,string jmenoAplikacnihoServeru)
		{
			string sTyp=""; //tcp nebo http
			
			// Only tcp, http, iis and iis_ssl (in any case) set a channel reference; any other
			// value leaves sTyp empty, and a null typ throws on ToLower.
			switch(typ.ToLower())
			{
				case "tcp":
					sTyp="\"tcp\"";
					break;
				case "iis_ssl":
				case "iis":
				case "http":
					sTyp="\"http\"";
					break;
			}

			string vystupniText="";

			
			// Port and machineName are written only for types other than iis and iis_ssl; for
			// example, typ "tcp" with port "8080" gives ref="tcp" port="8080".
			string port=(typ.ToLower()!="iis" && typ.ToLower()!="iis_ssl"?" port=\""+cisloPortu+"\" ":"");
			string nazevPocitace=(typ.ToLower()!="iis" && typ.ToLower()!="iis_ssl"?" machineName=\""+jmenoAplikacnihoServeru+"\"":"");

			if (!bezKanalu)
			{
				if (jmenoAplikacnihoServeru!=null && jmenoAplikacnihoServeru.Length>0)
					vystupniText=vystupniText + "<channel ref="+sTyp+port +nazevPocitace+" > \r\n" ; 
				else
					vystupniText=vystupniText + "<channel ref="+sTyp+port +"> \r\n" ; 
			}

			if (vytvorClientskouCast)
			{
				vystupniText=vystupniText + "  <clientProviders>\r\n" ;
				vystupniText=vystupniText + "    <formatter ref=\"binary\"/>\r\n" ;		
				vystupniText=vystupniText + "  </clientProviders>\r\n" ;
			}
			
			vystupniText=vystupniText + "  <serverProviders>\r\n" ;

			// With no sink flag set, the wsdl provider is written. Otherwise providers are written
			// in log, zip, crypt order, the reverse of the client side's crypt, zip, log.
			if (!zipSink &&  !cryptSink &&  !logSink )
			{
				vystupniText=vystupniText + "     <provider ref=\"wsdl\" />\r\n" ;
			}
			else
			{

				if (logSink)
				{
					vystupniText=vystupniText + "     <provider type=\"CustomSinks.CustomServerSinkProvider, CustomSinks\" customSinkType=\"CYVETO.Sys.LoggingSink.LogServerChannelSink, LoggingSink\" />\r\n" ;
				}
				if (zipSink)
				{
					vystupniText=vystupniText + "     <provider type=\"CustomSinks.CustomServerSinkProvider, CustomSinks\" customSinkType=\"CYVETO.Sys.ZipSink.ZipServerChannelSink, ZipSink\" />\r\n" ;
				}
				if (cryptSink)
				{
					vystupniText=vystupniText + "     <provider type=\"MsdnMag.Remoting.SecureServerChannelSinkProvider, SecureChannel\"\talgorithm=\"DES\" oaep=\"false\" requireSecurity=\"false\" connectionAgeLimit=\"120\" sweepFrequency=\"60\" />\r\n" ;
				}
			}

			vystupniText=vystupniText + "    <formatter ref=\"binary\" typeFilterLevel=\"Full\" includeVersions=\"false\" />\r\n" ; 					

			// bezKanalu drops both the channel wrapper and the soap formatter, leaving only the
			// binary formatter; this is the form the client method embeds.
			if (!bezKanalu)
			{
				vystupniText=vystupniText + "    <formatter ref=\"soap\" typeFilterLevel=\"Full\" includeVersions=\"false\" />\r\n" ; 
			}

			vystupniText=vystupniText + "  </serverProviders>\r\n" ; 
			if (!bezKanalu)
			{vystupniText=vystupniText + "</channel> \r\n" ; }

			return vystupniText;
		}

		public static string VytvorChannelyNaKlientovi(string typ, bool zipSink, bool cryptSink, bool logSink)
		{
			string sTyp=""; //tcp nebo http
			
			switch(typ.ToLower())
			{
				case "tcp":
					sTyp="tcp";
					break;
				case "iis_ssl":
				case "iis":
				case "http":
					sTyp="http";
					break;
			}

			string vystupniText="";

			vystupniText=vystupniText + "<channel ref=\"" + sTyp +"\" > \r\n" ;

			vystupniText=vystupniText + "  <clientProviders>\r\n" ;
			vystupniText=vystupniText + "    <formatter ref=\"binary\"/>\r\n" ;		

			if (zipSink ||  cryptSink ||  logSink )
			{
				if (cryptSink)
				{
					vystupniText=vystupniText + "     <provider type=\"MsdnMag.Remoting.SecureClientChannelSinkProvider, SecureChannel\"\talgorithm=\"DES\" oaep=\"false\" maxRetries=\"1\" />\r\n" ;
				}
				if (zipSink)
				{
					vystupniText=vystupniText + "     <provider type=\"CustomSinks.CustomClientSinkProvider, CustomSinks\" customSinkType=\"CYVETO.Sys.ZipSink.ZipClientChannelSink, ZipSink\" />\r\n" ;
				}
				if (logSink)
				{
					vystupniText=vystupniText + "     <provider type=\"CustomSinks.CustomClientSinkProvider, CustomSinks\" customSinkType=\"CYVETO.Sys.LoggingSink.LogClientChannelSink, LoggingSink\" />\r\n" ;
				}
			}	

			

			vystupniText=vystupniText + "  </clientProviders>\r\n" ; 

			// Passes no client part, an empty port and bezKanalu true, so only the serverProviders
			// block is inserted before the client's channel element closes.
			vystupniText = vystupniText + VytvorChannelyNaServeru(false, typ, zipSink, cryptSink, logSink, "",true,null);

			vystupniText=vystupniText + "</channel> \r\n" ; 

			return vystupniText;
		}
	}
}

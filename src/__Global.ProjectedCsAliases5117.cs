/*
 * Registers a fixed table of names against numeric codes on a
 * DRAROVEL_CSProjectedCoordinateSystemList by calling its AddAlias once per pair. The method keeps
 * no state of its own, so everything it does goes through the list passed in. Every call passes -1
 * as its first argument, so the entries differ only by name and code. Codes rise from 5117 to 5650
 * in the order written, with gaps between runs.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Media.Media3D;


namespace LorlaRel.NDK
{
	public static partial class __Global
	{	
		/// <summary>
		/// Private to the partial class __Global, so only that class's members can run it. The
		/// suffix 5117 in the method name matches the code of the first alias added. It returns
		/// nothing, so its results show only as whatever changes AddAlias makes to _cs.
		/// </summary>
		private static void AddProjectedCsAliases5117( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			// Names are passed exactly as the list should receive them, including the GCS_ prefix,
			// and the leading -1 is identical on every line.
			_cs.AddAlias( -1, "GCS_NAD_1927_Definition", 5117 ) ;
			_cs.AddAlias( -1, "GCS_Adindan", 5118 ) ;
			_cs.AddAlias( -1, "GCS_Afgooye", 5119 ) ;
			_cs.AddAlias( -1, "GCS_Agadez", 5120 ) ;
			_cs.AddAlias( -1, "GCS_Lisbon", 5121 ) ;
			_cs.AddAlias( -1, "GCS_Aratu", 5122 ) ;
			_cs.AddAlias( -1, "GCS_Arc_1950", 5123 ) ;
			_cs.AddAlias( -1, "GCS_Arc_1960", 5124 ) ;
			_cs.AddAlias( -1, "GCS_Batavia", 5125 ) ;
			_cs.AddAlias( -1, "GCS_Barbados", 5126 ) ;
			_cs.AddAlias( -1, "GCS_Beduaram", 5127 ) ;
			_cs.AddAlias( -1, "GCS_Beijing_1954", 5128 ) ;
			_cs.AddAlias( -1, "GCS_Reseau_National_Belge_1950", 5129 ) ;
			_cs.AddAlias( -1, "GCS_Bermuda_1957", 5130 ) ;
			// Codes jump here from 5130 to 5167. Each line states its own code rather than
			// counting on from the previous one, so inserting or removing a line shifts no other
			// entry.
			_cs.AddAlias( -1, "GCS_KOC", 5167 ) ;
			_cs.AddAlias( -1, "GCS_La_Canoa", 5168 ) ;
			_cs.AddAlias( -1, "GCS_Lome", 5173 ) ;
			_cs.AddAlias( -1, "GCS_Luzon_1911", 5174 ) ;
			_cs.AddAlias( -1, "GCS_Hito_XVIII_1963", 5175 ) ;
			_cs.AddAlias( -1, "GCS_Herat_North", 5176 ) ;
			_cs.AddAlias( -1, "GCS_Mahe_1971", 5177 ) ;
			_cs.AddAlias( -1, "GCS_Makassar", 5178 ) ;
			_cs.AddAlias( -1, "GCS_European_1950_Mean", 5179 ) ;
			_cs.AddAlias( -1, "GCS_Malongo_1987", 5180 ) ;
			_cs.AddAlias( -1, "GCS_Manoca", 5181 ) ;
			_cs.AddAlias( -1, "GCS_Merchich", 5182 ) ;
			_cs.AddAlias( -1, "GCS_Massawa", 5183 ) ;
			_cs.AddAlias( -1, "GCS_Minna", 5184 ) ;
			_cs.AddAlias( -1, "GCS_Mhast", 5185 ) ;
			_cs.AddAlias( -1, "GCS_Monte_Mario", 5186 ) ;
			_cs.AddAlias( -1, "GCS_M_poraloko", 5187 ) ;
			_cs.AddAlias( -1, "GCS_Nahrwan_1967", 5188 ) ;
			_cs.AddAlias( -1, "GCS_Naparima_1972", 5221 ) ;
			_cs.AddAlias( -1, "GCS_Greek_Geodetic_Reference_System_1987", 5223 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983", 5243 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983_HARN", 5247 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983_CORS96", 5269 ) ;
			_cs.AddAlias( -1, "GCS_Datum_Lisboa_Bessel", 5270 ) ;
			_cs.AddAlias( -1, "GCS_Datum_Lisboa_Hayford", 5271 ) ;
			_cs.AddAlias( -1, "GCS_OSGB_1936", 5272 ) ;
			// The $ in these three names, like the + further down, is part of the string literal
			// and reaches AddAlias unchanged.
			_cs.AddAlias( -1, "GCS_Norway_1$NM", 5273 ) ;
			_cs.AddAlias( -1, "GCS_Norway_2$NM", 5274 ) ;
			_cs.AddAlias( -1, "GCS_Norway_3$NM", 5275 ) ;
			_cs.AddAlias( -1, "GCS_OSGM_1936", 5316 ) ;
			_cs.AddAlias( -1, "GCS_OSNI_1952", 5320 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983_NSRS2007", 5321 ) ;
			_cs.AddAlias( -1, "GCS_Padang_1884", 5325 ) ;
			_cs.AddAlias( -1, "GCS_Palestine_1923", 5329 ) ;
			_cs.AddAlias( -1, "GCS_Point_58", 5343 ) ;
			_cs.AddAlias( -1, "GCS_Pointe_Noire", 5344 ) ;
			_cs.AddAlias( -1, "GCS_GDA_1994", 5345 ) ;
			_cs.AddAlias( -1, "GCS_Pulkovo_1942_58", 5346 ) ;
			_cs.AddAlias( -1, "GCS_Pulkovo_1942_83", 5347 ) ;
			_cs.AddAlias( -1, "GCS_Pulkovo_1995", 5348 ) ;
			_cs.AddAlias( -1, "GCS_Qatar_1948", 5349 ) ;
			_cs.AddAlias( -1, "GCS_Qornoq_1927", 5361 ) ;
			_cs.AddAlias( -1, "GCS_Rassadiran", 5362 ) ;
			_cs.AddAlias( -1, "GCS_RGF_1993", 5367 ) ;
			_cs.AddAlias( -1, "GCS_Sapper_Hill_1943", 5382 ) ;
			_cs.AddAlias( -1, "GCS_Schwarzeck", 5383 ) ;
			_cs.AddAlias( -1, "GCS_Segora", 5463 ) ;
			_cs.AddAlias( -1, "GCS_Serindung", 5469 ) ;
			_cs.AddAlias( -1, "GCS_SIRGAS_2000", 5472 ) ;
			_cs.AddAlias( -1, "GCS_SAD_1969", 5513 ) ;
			_cs.AddAlias( -1, "GCS_Sudan", 5514 ) ;
			_cs.AddAlias( -1, "GCS_Tananarive_1925", 5518 ) ;
			_cs.AddAlias( -1, "GCS_Timbalai_1948", 5519 ) ;
			_cs.AddAlias( -1, "GCS_TM65", 5523 ) ;
			_cs.AddAlias( -1, "GCS_TM75", 5530 ) ;
			_cs.AddAlias( -1, "GCS_Tokyo", 5531 ) ;
			_cs.AddAlias( -1, "GCS_Trinidad_1903", 5532 ) ;
			_cs.AddAlias( -1, "GCS_Trucial_Coast_1948", 5533 ) ;
			_cs.AddAlias( -1, "GCS_Voirol_1875", 5534 ) ;
			_cs.AddAlias( -1, "GCS_Voirol_Unifie_1960", 5535 ) ;
			_cs.AddAlias( -1, "GCS_Bern_1938", 5562 ) ;
			_cs.AddAlias( -1, "GCS_Nord_Sahara_1959", 5563 ) ;
			_cs.AddAlias( -1, "GCS_Stockholm_1938", 5564 ) ;
			_cs.AddAlias( -1, "GCS_Yacare", 5565 ) ;
			_cs.AddAlias( -1, "GCS_Yoff", 5566 ) ;
			_cs.AddAlias( -1, "GCS_Zanderij", 5567 ) ;
			_cs.AddAlias( -1, "GCS_MGI_1901", 5568 ) ;
			_cs.AddAlias( -1, "GCS_M_poraloko", 5569 ) ;
			_cs.AddAlias( -1, "GCS_Reseau_Geodesique_de_la_RDC", 5570 ) ;
			_cs.AddAlias( -1, "GCS_Slovenia_1996", 5571 ) ;
			_cs.AddAlias( -1, "GCS_CH1903", 5572 ) ;
			// "GCS_CH1903+" and "GCS_CH1903" are distinct strings, so the list receives two
			// separate names, with codes 5573 and 5572.
			_cs.AddAlias( -1, "GCS_CH1903+", 5573 ) ;
			_cs.AddAlias( -1, "GCS_SWEREF99", 5574 ) ;
			_cs.AddAlias( -1, "GCS_Azores_Occidental_1939", 5575 ) ;
			_cs.AddAlias( -1, "GCS_Azores_Central_1948", 5576 ) ;
			_cs.AddAlias( -1, "GCS_Azores_Oriental_1940", 5577 ) ;
			_cs.AddAlias( -1, "GCS_Madeira_1936", 5578 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983_PA11", 5579 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983_MARP00", 5580 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983_2011", 5581 ) ;
			_cs.AddAlias( -1, "GCS_USGS_8_arcsec_Mars_2015", 5582 ) ;
			_cs.AddAlias( -1, "GCS_USGS_8_arcsec_Mars_2012", 5583 ) ;
			_cs.AddAlias( -1, "GCS_NAD_1983_2011_Initial", 5631 ) ;
			_cs.AddAlias( -1, "GCS_MCP_2005", 5646 ) ;
			_cs.AddAlias( -1, "GCS_Datum_D48", 5649 ) ;
			// This is the last registration. The method then returns with no count or status, so a
			// caller cannot tell from here how many aliases the list accepted.
			_cs.AddAlias( -1, "GCS_Datum_F16", 5650 ) ;
		}
	}
}

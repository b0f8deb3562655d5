/*
 * Fills a T_esriNamesMap that the caller supplies with two fixed tables, each pairing an integer
 * code with a datum name string. Each of the two private static fillers in the partial __Global
 * class takes the map as a parameter and calls its Add once per row. Neither keeps any state of
 * its own, so every result lands in the map the caller passed. One table holds underscore-joined
 * names keyed from 6214 to 6668, and the other holds free-text names keyed from 4172 to 4276. The
 * two key ranges do not overlap, so both fillers can write to the same map, in either order,
 * without repeating a key.
 */
namespace LorlaRel.NDK
{
    #region .NET

    #region Global


    public static partial class __Global
    {
        /// <summary>
        /// Adds one entry per listed code to _cs, in ascending key order. The method neither clears
        /// nor inspects the map first, so entries already in it stay, and what happens if a code is
        /// already present depends on T_esriNamesMap.Add. Because the method is private, only other
        /// members of __Global can call it.
        /// </summary>
        private static void fillEsriNames(T_esriNamesMap _cs)
        {
            #region esriSR list
            // The keys are not contiguous: codes such as 6217, 6233 and 6248 are skipped, so a
            // lookup of a skipped code finds no entry from this method rather than a neighbouring
            // name. Each trailing comment repeats the stored name with an esriSR_G_ prefix, so
            // edit both together when changing a row.
            _cs.Add(6214, @"WGS_1972"); //esriSR_G_WGS_1972
            _cs.Add(6215, @"WGS_1984"); //esriSR_G_WGS_1984
            _cs.Add(6216, @"WGS_1972_BE"); //esriSR_G_WGS_1972_BE
            _cs.Add(6218, @"QARS"); //esriSR_G_QARS
            _cs.Add(6219, @"Greek"); //esriSR_G_Greek
            _cs.Add(6220, @"Airy_1830"); //esriSR_G_Airy_1830
            _cs.Add(6221, @"Airy_Modified_1849"); //esriSR_G_Airy_Modified_1849
            _cs.Add(6222, @"Everest_India_1830"); //esriSR_G_Everest_India_1830
            _cs.Add(6223, @"Everest_Sabah_Sarawak"); //esriSR_G_Everest_Sabah_Sarawak
            _cs.Add(6224, @"Everest_India_1956"); //esriSR_G_Everest_India_1956
            _cs.Add(6225, @"Everest_Malaysia_1969"); //esriSR_G_Everest_Malaysia_1969
            _cs.Add(6226, @"Everest_Malay_Singapore_1969"); //esriSR_G_Everest_Malay_Singapore_1969
            _cs.Add(6227, @"Everest_Pakistan"); //esriSR_G_Everest_Pakistan
            _cs.Add(6228, @"Everest_India_1830_Definition"); //esriSR_G_Everest_India_1830_Definition
            _cs.Add(6229, @"Everest_India_1956_Definition"); //esriSR_G_Everest_India_1956_Definition
            _cs.Add(6230, @"Everest_Malay_Singapore_1969_Definition"); //esriSR_G_Everest_Malay_Singapore_1969_Definition
            _cs.Add(6231, @"Everest_Pakistan_Definition"); //esriSR_G_Everest_Pakistan_Definition
            _cs.Add(6232, @"Modified_Fischer_1960"); //esriSR_G_Modified_Fischer_1960
            _cs.Add(6234, @"Helmert_1906"); //esriSR_G_Helmert_1906
            _cs.Add(6235, @"Hough_1960"); //esriSR_G_Hough_1960
            _cs.Add(6236, @"Indonesian_1974"); //esriSR_G_Indonesian_1974
            _cs.Add(6237, @"Krassovsky"); //esriSR_G_Krassovsky
            _cs.Add(6238, @"Mercury_1960_Sabah_Sarawak"); //esriSR_G_Mercury_1960_Sabah_Sarawak
            _cs.Add(6239, @"Mercury_1960_Malaysia"); //esriSR_G_Mercury_1960_Malaysia
            _cs.Add(6240, @"Mercury_1960_Malay_Singapore"); //esriSR_G_Mercury_1960_Malay_Singapore
            _cs.Add(6241, @"Mercury_1968"); //esriSR_G_Mercury_1968
            _cs.Add(6242, @"Mercury_1968_Definition"); //esriSR_G_Mercury_1968_Definition
            _cs.Add(6243, @"Modified_Mercury_1968_Definition"); //esriSR_G_Modified_Mercury_1968_Definition
            _cs.Add(6244, @"Modified_Mercury_1968"); //esriSR_G_Modified_Mercury_1968
            _cs.Add(6245, @"Australian"); //esriSR_G_Australian
            _cs.Add(6246, @"ANS"); //esriSR_G_ANS
            _cs.Add(6247, @"Quebec_1948"); //esriSR_G_Quebec_1948
            _cs.Add(6249, @"NZGD_1949"); //esriSR_G_NZGD_1949
            _cs.Add(6250, @"Tokyo"); //esriSR_G_Tokyo
            _cs.Add(6251, @"Old_Hawaiian"); //esriSR_G_Old_Hawaiian
            _cs.Add(6252, @"Indian"); //esriSR_G_Indian
            _cs.Add(6253, @"European_1950"); //esriSR_G_European_1950
            _cs.Add(6254, @"European_1979"); //esriSR_G_European_1979
            _cs.Add(6255, @"Carthage"); //esriSR_G_Carthage
            _cs.Add(6256, @"Bogota"); //esriSR_G_Bogota
            _cs.Add(6257, @"Bukit_Rimpah"); //esriSR_G_Bukit_Rimpah
            _cs.Add(6258, @"Camp_Area_Astro"); //esriSR_G_Camp_Area_Astro
            _cs.Add(6259, @"Campo_Inchauspe"); //esriSR_G_Campo_Inchauspe
            _cs.Add(6260, @"Cape"); //esriSR_G_Cape
            _cs.Add(6261, @"Chua"); //esriSR_G_Chua
            _cs.Add(6262, @"Corrego_Alegre"); //esriSR_G_Corrego_Alegre
            _cs.Add(6263, @"Djakarta"); //esriSR_G_Djakarta
            _cs.Add(6265, @"Easter_Island_1967"); //esriSR_G_Easter_Island_1967
            _cs.Add(6266, @"European_1987"); //esriSR_G_European_1987
            // The keys jump here from 6266 to 6274 and then to 6283, so codes in between receive
            // no entry.
            _cs.Add(6274, @"IRENET"); //esriSR_G_IRENET
            _cs.Add(6283, @"Mexican"); //esriSR_G_Mexican
            _cs.Add(6288, @"North_American_1983"); //esriSR_G_North_American_1983
            _cs.Add(6289, @"Old_Brazilian"); //esriSR_G_Old_Brazilian
            _cs.Add(6306, @"South_American_1969"); //esriSR_G_South_American_1969
            _cs.Add(6312, @"WGS_1966"); //esriSR_G_WGS_1966
            _cs.Add(6313, @"Arc_1950"); //esriSR_G_Arc_1950
            _cs.Add(6314, @"Arc_1960"); //esriSR_G_Arc_1960
            _cs.Add(6315, @"GDA_1994"); //esriSR_G_GDA_1994
            _cs.Add(6316, @"WGS_1972_Tran_1984"); //esriSR_G_WGS_1972_Tran_1984
            _cs.Add(6317, @"WGS_1984_Major_Auxiliary"); //esriSR_G_WGS_1984_Major_Auxiliary
            _cs.Add(6319, @"WGS_1984_Major_Axis"); //esriSR_G_WGS_1984_Major_Axis
            // The keys jump from 6319 to the 6600 block. Keeping every row in ascending order
            // makes a repeated code easy to spot before it is passed to Add.
            _cs.Add(6600, @"NZGD_2000"); //esriSR_G_NZGD_2000
            _cs.Add(6601, @"Bissau"); //esriSR_G_Bissau
            _cs.Add(6602, @"Bern_1898"); //esriSR_G_Bern_1898
            _cs.Add(6603, @"Beijing_1954"); //esriSR_G_Beijing_1954
            _cs.Add(6604, @"IRENET_95"); //esriSR_G_IRENET_95
            // TokyoDatum under 6608 is a separate entry from Tokyo under 6250, so looking up these
            // two codes returns two different strings.
            _cs.Add(6608, @"TokyoDatum"); //esriSR_G_TokyoDatum
            _cs.Add(6609, @"Brunei_Borneo"); //esriSR_G_Brunei_Borneo
            _cs.Add(6611, @"European_1937"); //esriSR_G_European_1937
            _cs.Add(6612, @"European_1953"); //esriSR_G_European_1953
            _cs.Add(6613, @"GDM_2000"); //esriSR_G_GDM_2000
            _cs.Add(6621, @"European_1950_Mean_1977"); //esriSR_G_European_1950_Mean_1977
            _cs.Add(6623, @"WGS_1950"); //esriSR_G_WGS_1950
            _cs.Add(6625, @"Militar_Geografica_de_Chile_1995"); //esriSR_G_Militar_Geografica_de_Chile_1995
            _cs.Add(6630, @"Montenegro_1907"); //esriSR_G_Montenegro_1907
            _cs.Add(6632, @"C_Sur"); //esriSR_G_C_Sur
            _cs.Add(6633, @"Pulkovo_1942"); //esriSR_G_Pulkovo_1942
            _cs.Add(6634, @"POSGAR_98"); //esriSR_G_POSGAR_98
            _cs.Add(6639, @"REGVEN"); //esriSR_G_REGVEN
            _cs.Add(6641, @"South_American_1956"); //esriSR_G_South_American_1956
            _cs.Add(6646, @"Nord_Sahara_1959"); //esriSR_G_Nord_Sahara_1959
            _cs.Add(6647, @"Stockholm_1938_Definition"); //esriSR_G_Stockholm_1938_Definition
            _cs.Add(6648, @"AGD_1984"); //esriSR_G_AGD_1984
            _cs.Add(6649, @"AGD_1966"); //esriSR_G_AGD_1966
            _cs.Add(6650, @"Greek_Athens"); //esriSR_G_Greek_Athens
            _cs.Add(6651, @"GGRS_1987"); //esriSR_G_GGRS_1987
            _cs.Add(6652, @"KKJ"); //esriSR_G_KKJ
            _cs.Add(6653, @"RT90_1975"); //esriSR_G_RT90_1975
            _cs.Add(6654, @"Lisbon_Hayford"); //esriSR_G_Lisbon_Hayford
            _cs.Add(6655, @"SJTSK"); //esriSR_G_SJTSK
            _cs.Add(6656, @"Tete"); //esriSR_G_Tete
            _cs.Add(6658, @"Voirol_1875"); //esriSR_G_Voirol_1875
            _cs.Add(6659, @"GL_1976"); //esriSR_G_GL_1976
            _cs.Add(6660, @"Aratu"); //esriSR_G_Aratu
            _cs.Add(6661, @"CH_1903"); //esriSR_G_CH_1903
            _cs.Add(6664, @"Hartebeesthoek_1994"); //esriSR_G_Hartebeesthoek_1994
            _cs.Add(6665, @"Katanga_Reseau_Belge_1955"); //esriSR_G_Katanga_Reseau_Belge_1955
            _cs.Add(6666, @"Stockholm_1938"); //esriSR_G_Stockholm_1938
            _cs.Add(6667, @"SIRGAS_One"); //esriSR_G_SIRGAS_One
            // 6668 is the highest key this method adds, so its table spans 6214 to 6668 inclusive,
            // with gaps.
            _cs.Add(6668, @"SIRGAS_2000"); //esriSR_G_SIRGAS_2000
            #endregion
        }

        /// <summary>
        /// Fills _cs the same way fillEsriNames does, with one Add per code in ascending order, but
        /// its names are free text containing spaces, parentheses, hyphens, slashes and a plus
        /// sign. The verbatim @ strings contain no quote characters, so each value is stored
        /// exactly as typed. The keys run from 4172 to 4276 and never reach the 62xx–66xx range, so
        /// this method can share a map with fillEsriNames.
        /// </summary>
        private static void fillEpsgNames(T_esriNamesMap _cs)
        {
            #region EPSG list
            // Within this list, 4177, 4186, 4187, 4197 and 4217 are skipped, and those codes
            // receive no entry. Every other code from 4172 to 4276 gets exactly one Add.
            _cs.Add(4172, @"Mongolia Triangulation 1975");
            _cs.Add(4173, @"ITRS (International Terrestrial Reference System)");
            _cs.Add(4174, @"SIRGAS 1995");
            _cs.Add(4175, @"CR-SIRGAS");
            _cs.Add(4176, @"SIRGAS (Ecuador)");
            _cs.Add(4178, @"Align 1993");
            _cs.Add(4179, @"Canada Land Data System");
            _cs.Add(4180, @"CACS (Catalyst)");
            _cs.Add(4181, @"SIRGAS-ROU98");
            _cs.Add(4182, @"SAD69(96)");
            _cs.Add(4183, @"Australian Antarctic Datum 1998");
            _cs.Add(4184, @"Pitcairn 2006");
            _cs.Add(4185, @"South Georgia 1968");
            _cs.Add(4188, @"Ancienne Triangulation Francais");
            _cs.Add(4189, @"Nord de Guerre");
            _cs.Add(4190, @"Batavia (Jakarta)");
            _cs.Add(4191, @"Madrid 1870 (Madrid)");
            _cs.Add(4192, @"Lisbon 1890 (Lisbon)");
            _cs.Add(4193, @"Reseau National Belge 1950");
            _cs.Add(4194, @"Reseau National Belge 1972");
            _cs.Add(4195, @"TM65");
            _cs.Add(4196, @"WGS66");
            _cs.Add(4198, @"Naparima 1955");
            // The bare name SIRGAS under 4199 is a different entry from SIRGAS 1995 under 4174 and
            // SIRGAS (Ecuador) under 4176. Callers that look up by code receive the full text of
            // the matching row, not a shared prefix.
            _cs.Add(4199, @"SIRGAS");
            _cs.Add(4200, @"Deutsches Hauptdreiecksnetz");
            _cs.Add(4201, @"LGD1970");
            _cs.Add(4202, @"Account 1997");
            _cs.Add(4203, @"Austral 1972");
            _cs.Add(4204, @"Antigua 1943");
            _cs.Add(4205, @"Dominica 1945");
            _cs.Add(4206, @"Trinidad 1903");
            _cs.Add(4207, @"Campo Inchauspe 1969");
            _cs.Add(4208, @"Pico de Las Nieves");
            _cs.Add(4209, @"Corrego Alegre 1970-72");
            _cs.Add(4210, @"Kandawala");
            _cs.Add(4211, @"Djakarta (Batavia)");
            _cs.Add(4212, @"Nouvelle Triangulation Francaise");
            _cs.Add(4213, @"Hartebeesthoek94 (WGS84)");
            _cs.Add(4214, @"CH1903");
            _cs.Add(4215, @"CH1903+ (WGS84)");
            _cs.Add(4216, @"Cocos Islands 1965 (RGDM95)");
            // Like every value in this list, this text is stored verbatim, including its inner
            // parentheses, so a caller that compares names has to match it character for
            // character.
            _cs.Add(4218, @"Sree Reference System 1996 (Sri Lanka Tereference Frame 1995)");
            _cs.Add(4219, @"New Taiwan Vertical Datum 2000");
            _cs.Add(4220, @"Geodetic Datum of Malaysia 2000");
            _cs.Add(4221, @"Viti Levu 1912");
            _cs.Add(4222, @"Korean Datum 2005");
            _cs.Add(4223, @"GSI 2000");
            _cs.Add(4224, @"Lisbon 1937");
            _cs.Add(4225, @"Portugese National System (Castello Branco)");
            _cs.Add(4226, @"Diego Garcia (American Samoa)");
            _cs.Add(4227, @"Piton des Neiges (French Territories Indian Ocean)");
            _cs.Add(4228, @"Pointe Geologie Perroud 1950");
            _cs.Add(4229, @"Nord Algerie (Clarke 1880 m)");
            _cs.Add(4230, @"Sud Algerie (Clarke 1880 m)");
            _cs.Add(4231, @"MOLDREF99");
            _cs.Add(4232, @"South East Island 1943 (N Mariana Is, Palau)");
            _cs.Add(4233, @"Puerto Rico 1927");
            _cs.Add(4234, @"NAD27(76) Ontario");
            _cs.Add(4235, @"NAD27 Alaska (Western Aleutians)");
            _cs.Add(4236, @"NAD27 Alaska (Central Aleutians)");
            _cs.Add(4237, @"NAD27 Alaska (Eastern Aleutians)");
            _cs.Add(4238, @"ETRS89-RETkm");
            _cs.Add(4239, @"ETRS89 Kp2001 n");
            _cs.Add(4240, @"ETRS89 Kp2001 e");
            _cs.Add(4241, @"ETRS89 Kp2005 n");
            _cs.Add(4242, @"ETRS89 Kp2005 e");
            _cs.Add(4243, @"ETRS89 Kp2007 n");
            _cs.Add(4244, @"ETRS89 Kp2007 e");
            _cs.Add(4245, @"Sabah Timah 1974");
            _cs.Add(4246, @"Fiji Geodetic Datum 2004");
            _cs.Add(4247, @"UCS-2000");
            _cs.Add(4248, @"GDB 1949");
            _cs.Add(4249, @"CGSOM");
            _cs.Add(4250, @"REGCOT 1981/88");
            _cs.Add(4251, @"Tahaa 54");
            _cs.Add(4252, @"IGN53 Mare");
            _cs.Add(4253, @"ST84 Ile des Pins");
            _cs.Add(4254, @"ST71 Belep");
            _cs.Add(4255, @"NEA74 Noumea");
            _cs.Add(4256, @"RGNC 1991");
            _cs.Add(4257, @"Grand Comoros");
            // 4258 maps to the short name ETRS89, while the rows from 4238 to 4244 carry longer
            // names that begin with ETRS89. A prefix match on ETRS89 would therefore hit several
            // codes, but a lookup by code returns only one.
            _cs.Add(4258, @"ETRS89");
            _cs.Add(4259, @"Porto Santo 1936");
            _cs.Add(4260, @"RDN95");
            _cs.Add(4261, @"RGDG 2009");
            _cs.Add(4262, @"DHDN Umrechnungsformel");
            _cs.Add(4263, @"GDNRMC 1955");
            _cs.Add(4264, @"NNGRT");
            _cs.Add(4265, @"ALGD09");
            _cs.Add(4266, @"Average Terrestrial System 1977 (AGRS)");
            _cs.Add(4267, @"NAD27(CGQ77)");
            _cs.Add(4268, @"SAD69 eller SAD69(79)");
            _cs.Add(4269, @"NAD83");
            _cs.Add(4270, @"Hong Kong Geodetic Datum 2012");
            _cs.Add(4271, @"SWEREF99");
            _cs.Add(4272, @"New Zealand Geodetic Datum 1949");
            // The map is keyed by code, not by name, so the same text may appear under more than
            // one code; 4238 and 4273 both hold ETRS89-RETkm. Any reverse map from name to code
            // built from these entries would have to handle a name with two codes.
            _cs.Add(4273, @"ETRS89-RETkm");
            // Values here may carry explanatory text in parentheses after the name, and that text
            // is part of the stored string.
            _cs.Add(4274, @"Google latLons (derived from WGS84 horizontal datum)");
            _cs.Add(4275, @"LKS97");
            // 4276 is the last key added. When the method returns, _cs holds every row from 4172
            // through here on top of whatever it held before the call.
            _cs.Add(4276, @"Ordnance Survey National Grid (ORS)");
            #endregion
        }
    }
}
#endregion

#endregion

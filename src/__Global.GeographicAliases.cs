namespace LorlaRel.NDK
{
    public static partial class __Global
    {

        /// <summary>
        /// Register a custom aliases for the GCS.
        /// </summary>
        /// <param name="_cs">GCS list</param>
        private static
            void _registerAlisesA(DRAROVEL_CSGeographicCoordinateSystemList _cs
                                 )
        {
            // When registration is still required, none of the aliases below are added; only the
            // batch in _registerAlisesB is registered then.
            if (RegistrationInfo.registrationRequired) return;

            // Each call adds one alternative name for the numeric code in the third argument, and
            // every call passes -1 as the first argument. Several names may share one code: 4269
            // gets one alias here and another in _registerAlisesB.
            _cs.AddAlias(-1, "4L9KYkkgU=(", 3821);
            _cs.AddAlias(-1, "4L9UY2MkV=(", 3824);
            _cs.AddAlias(-1, "4MdIdmURS=(", 4001);
            _cs.AddAlias(-1, "4MdU]zQlR=*", 4002);
            _cs.AddAlias(-1, "4MkPgtMhU=*", 4003);
            _cs.AddAlias(-1, "4MkUe6UWT=(", 4004);
            _cs.AddAlias(-1, "4MldjqYhR=(", 4005);
            _cs.AddAlias(-1, "4MrCaF0_S=(", 4006);
            _cs.AddAlias(-1, "4MvL^4c=U=(", 4007);
            _cs.AddAlias(-1, "4MzFl!M9T=(", 4008);
            _cs.AddAlias(-1, "4NAA`#M8Y=(", 4009);
            _cs.AddAlias(-1, "4NE4jFo|Q=(", 4010);
            _cs.AddAlias(-1, "4NJMaZ$?U=(", 4011);
            _cs.AddAlias(-1, "4NNQzM8$T=(", 4012);
            _cs.AddAlias(-1, "4NRWvr#5W=(", 4013);
            _cs.AddAlias(-1, "4NW4a9M<Z=(", 4014);
            _cs.AddAlias(-1, "4Na^uVRzR=(", 4015);
            _cs.AddAlias(-1, "4Ng^oUwpV=(", 4016);
            _cs.AddAlias(-1, "4Nk4gpUjP=(", 4018);
            _cs.AddAlias(-1, "4NoA`T0gY=(", 4019);
            _cs.AddAlias(-1, "4NrY`KQkQ=*", 4020);
            _cs.AddAlias(-1, "4Nux]IosV=(", 4021);
            _cs.AddAlias(-1, "4NyMuWcfX=(", 4022);
            _cs.AddAlias(-1, "4O6YaE4oW=(", 4024);
            _cs.AddAlias(-1, "4O8Fq3o$S=(", 4025);
            _cs.AddAlias(-1, "4O9PcZIbN=(", 4027);
            _cs.AddAlias(-1, "4OA4o]kjY=(", 4028);
            _cs.AddAlias(-1, "4OBQjv8_P=(", 4029);
            _cs.AddAlias(-1, "4OCPs1okZ=(", 4031);
            _cs.AddAlias(-1, "4ODUyt8?]=(", 4032);
            _cs.AddAlias(-1, "4OEZpXwgQ=(", 4033);
            _cs.AddAlias(-1, "4OFRvxUaY=(", 4034);
            _cs.AddAlias(-1, "4OGJkpcmZ=*", 4035);
            _cs.AddAlias(-1, "4OHPj^0_[=*", 4036);
            _cs.AddAlias(-1, "4OIOt_Y6P=*", 4042);
            _cs.AddAlias(-1, "4OK^fujiU=(", 4044);
            // MRSID_LIBVERSION is 4045, so this alias targets code 4045. Changing that constant
            // for any other reason would silently move this alias to a different coordinate
            // system.
            _cs.AddAlias(-1, "4OLZnbghY=(", MRSID_LIBVERSION);
            _cs.AddAlias(-1, "4OMPgF47Q=(", 4047);
            _cs.AddAlias(-1, "4ONLcFsoY=(", 4052);
            _cs.AddAlias(-1, "4OOKoq8aQ=*", 4053);
            _cs.AddAlias(-1, "4OPQt[sjR=*", 4054);
            _cs.AddAlias(-1, "4OZPtt45U=*", 4121);
            _cs.AddAlias(-1, "4OcXtdgbU=(", 4122);
            _cs.AddAlias(-1, "4OeJp9A/P=(", 4124);
            _cs.AddAlias(-1, "4OVR`WU6R=*", 4126);
            _cs.AddAlias(-1, "4OgQof]kR=*", 4132);
            _cs.AddAlias(-1, "4OjZtRsjZ=(", 4133);
            _cs.AddAlias(-1, "4Ozkb1seW=(", 4134);
            _cs.AddAlias(-1, "4P3Kq<gcR=(", 4140);
            _cs.AddAlias(-1, "4PFGc!8_X=(", 4148);
            _cs.AddAlias(-1, "4PIGt:09R=*", 4151);
            _cs.AddAlias(-1, "4PK[s6swR=*", 4152);
            _cs.AddAlias(-1, "4PNFo4oqR=(", 4154);
            _cs.AddAlias(-1, "4PQOgnQas=(", 4159);
            _cs.AddAlias(-1, "4POTvcU_R=(", 4162);
            _cs.AddAlias(-1, "4PRQuDwaR=(", 4163);
            _cs.AddAlias(-1, "4PTQjl4kU=(", 4166);
            _cs.AddAlias(-1, "4PWPg:QjU=(", 4167);
            _cs.AddAlias(-1, "4PYT0FoeR=(", 4170);
            _cs.AddAlias(-1, "4PbW{Z4ic=(", 4171);
            _cs.AddAlias(-1, "4PdQgS4jQ=(", 4176);
            _cs.AddAlias(-1, "4PfObyUkX=(", 4178);
            _cs.AddAlias(-1, "4PhIjLUpW=(", 4179);
            _cs.AddAlias(-1, "4PkVrA8eQ=(", 4180);
            _cs.AddAlias(-1, "4PnJgwQvY=(", 4190);
            _cs.AddAlias(-1, "4PpH~vkjP=(", 4202);
            _cs.AddAlias(-1, "4PuPj6oaU=*", 4203);
            _cs.AddAlias(-1, "4PxSw/k`R=(", 4204);
            _cs.AddAlias(-1, "4Q0b_7oaQ=(", 4218);
            _cs.AddAlias(-1, "4Q2Sn^sbY=(", 4225);
            _cs.AddAlias(-1, "4Q3b{Tc1P=(", 4230);
            _cs.AddAlias(-1, "4Q5TyE0gT=(", 4231);
            _cs.AddAlias(-1, "4Q6Q~P8hT=(", 4236);
            _cs.AddAlias(-1, "4Q7SbTsiZ=(", 4237);
            _cs.AddAlias(-1, "4Q88ayo8R=(", 4238);
            _cs.AddAlias(-1, "{88KoXsaZ=(", 4242);
            _cs.AddAlias(-1, "4Q9a4akdU=*", 4245);
            _cs.AddAlias(-1, "4Q{Po]kgS=(", 4246);
            _cs.AddAlias(-1, "4QB]fk?jX=(", 4248);
            _cs.AddAlias(-1, "4QFPdFYjS=(", 4258);
            _cs.AddAlias(-1, "4QIQvocnP=*", 4266);
            _cs.AddAlias(-1, "4QKMxGseT=(", 4267);
            _cs.AddAlias(-1, "4QMRl]sgX=(", 4268);
            _cs.AddAlias(-1, "4QNQn[Y0W=*", 4269);
            _cs.AddAlias(-1, "4QO[jDQ5R=*", 4272);
            _cs.AddAlias(-1, "4QP=tIoaX=(", 4278);
            _cs.AddAlias(-1, "4QUn]UoiZ=(", 4279);
            _cs.AddAlias(-1, "4QVTyrkoP=(", 4280);
            _cs.AddAlias(-1, "4QXOgncbR=(", 4283);
            _cs.AddAlias(-1, "4QYPyHMZV=(", 4291);
            _cs.AddAlias(-1, "4QbMcFQhX=(", 4297);
            _cs.AddAlias(-1, "4QcaaOQbY=*", 4303);
            _cs.AddAlias(-1, "4QebzGUjY=(", 4314);
            _cs.AddAlias(-1, "4QfSq^sfY=(", 4316);
            // GIS_EPSG_WGS72 is 4322, so this line keeps the list in ascending code order between
            // 4316 and 4324. _registerAlisesB adds two more aliases for the same code.
            _cs.AddAlias(-1, "4QhTswUfS=*", GIS_EPSG_WGS72);
            _cs.AddAlias(-1, "4QjIi4Q_X=(", 4324);
            _cs.AddAlias(-1, "4QkGgE`{V=(", 4463);
            _cs.AddAlias(-1, "4QmHn9w=R=(", 4470);
            _cs.AddAlias(-1, "4QmJlPk{U=*", 4608);
            _cs.AddAlias(-1, "4QoQutUiZ=*", 4609);
        }

        /// <summary>
        /// Register a custom aliases for the GCS.
        /// </summary>
        /// <param name="_cs">GCS list</param>
        private static
            void _registerAlisesB( DRAROVEL_CSGeographicCoordinateSystemList _cs
                                 )
        {
            // Unlike _registerAlisesA, this batch has no registration check, so these aliases are
            // always added whenever the method is called. Three different names map to
            // GIS_EPSG_WGS84 (4326), and each of them resolves to that one code.
            _cs.AddAlias(-1, "4QsOx:i>T=(", GIS_EPSG_WGS84  );
            _cs.AddAlias(-1, "4Qs]jLQ/Q=*", GIS_EPSG_WGS84  );
            _cs.AddAlias(-1, "4Qt@ymM=U=(", GIS_EPSG_WGS84  );
            // Two more names for GIS_EPSG_WGS72 (4322), on top of the one registered in
            // _registerAlisesA. Those two are present even when that batch is skipped.
            _cs.AddAlias(-1, "4Qtcl^c>Y=*", GIS_EPSG_WGS72  );
            _cs.AddAlias(-1, "4QuVg^=sY=(", GIS_EPSG_WGS72  );
            // Code 4269 also gets an alias in _registerAlisesA, so this is its only alias while
            // registration is still required.
            _cs.AddAlias(-1, "4QvGyR&gT=(", 4269            );
            _cs.AddAlias(-1, "4QwO_KgsP=(", 4618            );
        }

    }
}

#if !MONO
using LorlaRel.NDK;
#if ADO
using ADODB;
#endif
#if WPF
using System.Windows;
using System.Windows.Controls;
#else
using System.Windows.Forms ;
#endif
namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        private static void AddLambertProjectedCoordinateSystems(T_pcsMap _cs)
        {
            if(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(15700))
            {
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 873910 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -78.5000000105683 , 37.6666666904713 , 3500000.00254716 , 2000000.00210867 , 38.0333333232964 , 39.2000000125032
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 873932 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -78.5000000105683 , 37.6666666904713 , 3500000 , 2000000 , 38.0333333232964 , 39.2000000125032
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d
                , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 873950 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -78.5000000105683 , 36.3333332822671 , 3500000.00254716 , 1000000.00120673 , 36.7666667058236 , 37.9666667044524
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 873972 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -78.5000000105683 , 36.3333333395629 , 3500000 , 1000000 , 36.7666666485279 , 37.9666666471567
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d
                , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 873990 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -105.000000023259 , -82.5000000059976 , 343122.675 , 203866.49 , -83.499999976207 , -81.4999999784924
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874014 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -90.0000000117515 , 43.8333332880211 , 600000.000785 , 0 , 44.2499999995708 , 45.5000000196284
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874036 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -90.0000000117515 , 43.8333333453169 , 600000 , 0 , 44.2499999995708 , 45.5000000196284
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874054 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -90.0000000117515 , 45.1666666962252 , 600000.000785 , 0 , 45.5666666957682 , 46.766666694397
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874076 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -90.0000000117515 , 45.1666666389295 , 600000 , 0 , 45.5666666384724 , 46.766666694397
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874094 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -90.0000000117515 , 42.0000000093038 , 600000.000785 , 0 , 42.7333332749541 , 44.0666666831582
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874116 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -90.0000000117515 , 42.0000000093038 , 600000 , 0 , 42.7333333322499 , 44.0666666831582
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874134 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -120.833333285979 , 46.9999999749425 , 500000.000450966 , 0 , 47.500000017343 , 48.7333333253939
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874156 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -120.833333343275 , 46.9999999749425 , 500000 , 0 , 47.500000017343 , 48.7333333253939
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874174 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -120.500000019872 , 45.3333330141521 , 500000.000450966 , 0 , 45.8333332857357 , 47.3333332983457
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874196 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -120.500000019872 , 45.3333333579268 , 500000 , 0 , 45.8333333430315 , 47.3333333556415
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874214 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -79.4999999807777 , 38.4999999989792 , 600000.000785 , 0 , 38.9999999840839 , 40.2500000041415
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874236 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -79.4999999807777 , 38.4999999989792 , 600000 , 0 , 38.9999999840839 , 40.2500000041415
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874254 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -80.9999999933877 , 36.9999999863692 , 600000.000785 , 0 , 37.4833333167629 , 38.8833332865153
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874276 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -80.9999999933877 , 36.9999999863692 , 600000 , 0 , 37.4833333167629 , 38.8833333438111
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874294 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -101.999999999988 , 23.500000000019 , 2500000 , 0 , 17.4999999999996 , 29.4999999999812
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874322 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( 135 , -32 , 1000000 , 2000000 , -28 , -36
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874340 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( -91.9999935923389 , 0 , 500000 , 500000 , 49 , 77
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874356 ) , CSPROJ_Lambert_Conformal_Conic_2SP
                , __Global.projParams( 24.9999998281939 , 0 , 500000 , 500000 , -3.99999999542933 , -31.0000001078168
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874376 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 5000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874396 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874416 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874436 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874456 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874476 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874496 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874512 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;

            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874530 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874550 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874570 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874586 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874606 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874622 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874642 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874660 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874680 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874700 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874720 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 0 , 0 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874736 ) , CSPROJ_Lambert_Azimuthal_Equal_Area
                , __Global.projParams( 0 , 0 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 0 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874754 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 45 , 15 , 1500000 , 1000000 , 0 , 0
                , 0d , 0 , 0.999365678 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874772 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 30 , 10 , 0 , 0 , 0 , 0
                , 0d , 0 , 0.99 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874792 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.7 , 36 , 500000 , 300000 , 0 , 0
                , 0d , 0 , 0.999625544 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874812 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.7 , 33.3 , 500000 , 300000 , 0 , 0
                , 0d , 0 , 0.999625769 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874832 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 90 , 26 , 2743185.69 , 914395.23 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874850 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 35 , 45 , 5000000 , 10000000 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874870 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 100 , 19 , 914398.8 , 2743196.4 , 0 , 0
                , 0d , 0 , 0.9987864 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874890 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -81 , 22.35 , 500000 , 280296 , 0 , 0
                , 0d , 0 , 0.999936 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874910 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 45 , 39.5 , 2155500 , 675000 , 0 , 0
                , 0d , 0 , 0.998461538 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874928 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -73.5 , 7 , 0 , 0 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874946 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 42.165 , 600000 , 200000 , 0 , 0
                , 0d , 0 , 0.99994471 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874966 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 49.5 , 600000 , 1200000 , 0 , 0
                , 0d , 0 , 0.999877341 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 874986 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 49.5 , 600000 , 1200000 , 0 , 0
                , 0d , 0 , 0.999877341 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875006 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 46.8 , 600000 , 2200000 , 0 , 0
                , 0d , 0 , 0.99987742 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875026 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 46.8 , 600000 , 2200000 , 0 , 0
                , 0d , 0 , 0.99987742 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875046 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 44.1 , 600000 , 3200000 , 0 , 0
                , 0d , 0 , 0.999877499 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875066 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 44.1 , 600000 , 3200000 , 0 , 0
                , 0d , 0 , 0.999877499 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875086 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 42.165 , 234.36 , 4185861.37 , 0 , 0
                , 0d , 0 , 0.99994471 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875106 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 42.165 , 234.36 , 4185861.37 , 0 , 0
                , 0d , 0 , 0.99994471 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875126 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 7.7372083 , 49.5 , 500000 , 300000 , 0 , 0
                , 0d , 0 , 0.99950908 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875146 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 49.5 , 600000 , 200000 , 0 , 0
                , 0d , 0 , 0.999877341 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875166 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 49.5 , 600000 , 200000 , 0 , 0
                , 0d , 0 , 0.999877341 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875186 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 46.8 , 600000 , 200000 , 0 , 0
                , 0d , 0 , 0.99987742 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875206 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 46.8 , 600000 , 200000 , 0 , 0
                , 0d , 0 , 0.99987742 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875226 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 44.1 , 600000 , 200000 , 0 , 0
                , 0d , 0 , 0.999877499 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875246 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 44.1 , 600000 , 200000 , 0 , 0
                , 0d , 0 , 0.999877499 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875266 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.33722916666666 , 42.165 , 234.36 , 185861.37 , 0 , 0
                , 0d , 0 , 0.99994471 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875286 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 42.165 , 234.36 , 185861.37 , 0 , 0
                , 0d , 0 , 0.99994471 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875306 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -52 , 67.5 , 500000 , 250000 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875326 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -59 , 78.75 , 1000000 , 1000000 , 0 , 0
                , 0d , 0 , 0.997 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875346 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -59 , 66.5 , 1000000 , 1000000 , 0 , 0
                , 0d , 0 , 0.997 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875366 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 68 , 32.5 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875384 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 80 , 12 , 3000000 , 1000000 , 0 , 0
                , 0d , 0 , 0.9987864 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875404 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 45 , 32.5 , 1500000 , 1166200 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875422 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 45 , 32.5 , 1500000 , 1166200 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875440 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -76.9999999999999 , 18 , 167639.7096 , 121919.7888 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875458 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -76.9999999999999 , 18 , 250000 , 150000 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875478 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 110 , 0 , 3900000 , 900000 , 0 , 0
                , 0d , 0 , 0.997 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875496 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 37.35 , 34.65 , 300000 , 300000 , 0 , 0
                , 0d , 0 , 0.9996256 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875514 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 37.35 , 34.65 , 300000 , 300000 , 0 , 0
                , 0d , 0 , 0.9996256 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875532 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 18 , 23 , 800000 , 600000 , 0 , 0
                , 0d , 0 , 0.99907 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875550 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 18 , 31 , 1000000 , 550000 , 0 , 0
                , 0d , 0 , 0.99938949 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875570 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -5.39999999999995 , 33.3 , 500000 , 300000 , 0 , 0
                , 0d , 0 , 0.999625769 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875590 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( -5.39999999999995 , 29.7 , 500000 , 300000 , 0 , 0
                , 0d , 0 , 0.999615596 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875610 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 68 , 32.5 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875628 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 74 , 26 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875648 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 90 , 26 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875668 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 150 , -7.99999999999998 , 300000 , 100000 , 0 , 0
                , 0d , 0 , 0.9997 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875684 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 90 , 26 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875702 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 90 , 26 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875722 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 68 , 32.5 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875740 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 68 , 32.5 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875760 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 74 , 26 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.9987864077 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875778 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 74 , 26 , 2743196.4 , 914398.8 , 0 , 0
                , 0d , 0 , 0.998786408 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875798 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 2.3372083 , 49.5 , 600000 , 1200000 , 0 , 0
                , 0d , 0 , 0.999877341 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875816 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 0 , 49.5 , 600000 , 1200000 , 0 , 0
                , 0d , 0 , 0.999877341 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ,
                0d ) ) ;
            
            _cs.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 875834 ) , CSPROJ_Lambert_Conformal_Conic_1SP
                , __Global.projParams( 19 , 52 , 500000 , 500000 , 0 , 0
                , 0d , 0 , 1 , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d , 0d ) ) ;
            }
        }
    }
}
#endif

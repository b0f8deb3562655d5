namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		// Runs of Init_CSProjectedCoordinateSystemList written from the EPSG dataset: the projected
		// systems that the alias runs of Init_CSProjectedCoordinateSystemList3 name and no other
		// run holds, in runs of 100 in code order, in the form of the 4541..4872 run:
		// angles in degrees, longitudes from Greenwich, false easting and northing in metres, the
		// area of use last. 2176..2180 are left out: their geographic system 9702 is absent from
		// the geographic list.
		private static void addProjectedSystems2007To2139( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 2007, "", 4607, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -62d, 0d, 400000d, 0d,
			                           0d, 0d, 0d, 0, 0.9995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3300 ) ;
			_cs.Add( 2008, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -55.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1420 ) ;
			_cs.Add( 2009, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -58.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1446 ) ;
			_cs.Add( 2010, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -61.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1422 ) ;
			_cs.Add( 2011, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -64.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1423 ) ;
			_cs.Add( 2012, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1424 ) ;
			_cs.Add( 2013, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1425 ) ;
			_cs.Add( 2014, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -73.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1426 ) ;
			_cs.Add( 2015, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1427 ) ;
			_cs.Add( 2016, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -79.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1428 ) ;
			_cs.Add( 2017, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -73.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1429 ) ;
			_cs.Add( 2018, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1430 ) ;
			_cs.Add( 2019, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -79.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1431 ) ;
			_cs.Add( 2020, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1432 ) ;
			_cs.Add( 2021, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1433 ) ;
			_cs.Add( 2022, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -84d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1434 ) ;
			_cs.Add( 2023, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1435 ) ;
			_cs.Add( 2024, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1436 ) ;
			_cs.Add( 2025, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1437 ) ;
			_cs.Add( 2026, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -96d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1438 ) ;
			_cs.Add( 2027, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1439 ) ;
			_cs.Add( 2028, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1440 ) ;
			_cs.Add( 2029, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1441 ) ;
			_cs.Add( 2030, "", 4608, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1442 ) ;
			_cs.Add( 2031, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1428 ) ;
			_cs.Add( 2032, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1443 ) ;
			_cs.Add( 2033, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1444 ) ;
			_cs.Add( 2034, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1445 ) ;
			_cs.Add( 2035, "", 4609, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1446 ) ;
			_cs.Add( 2036, "", 4140, 9001, 9809,
			         projectionParams( -66.5, 46.5, 2500000d, 7500000d,
			                           0d, 0d, 0d, 0, 0.999912,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1447 ) ;
			_cs.Add( 2037, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1448 ) ;
			_cs.Add( 2038, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1449 ) ;
			_cs.Add( 2039, "", 4141, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 35.2045169444444, 31.7343936111111, 219529.584, 626907.39,
			                           0d, 0d, 0d, 0, 1.0000067,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2603 ) ;
			_cs.Add( 2044, "", 4147, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 18500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1452 ) ;
			_cs.Add( 2045, "", 4147, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1453 ) ;
			_cs.Add( 2058, "", 4154, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1464 ) ;
			_cs.Add( 2059, "", 4154, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1465 ) ;
			_cs.Add( 2060, "", 4154, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1466 ) ;
			_cs.Add( 2061, "", 4154, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1467 ) ;
			_cs.Add( 2065, "", 4818, 9001, 9819,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 78.5, 0, 0.9999,
			                           24.8333333333333, 49.5, 30.2881397527778, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1306 ) ;
			_cs.Add( 2068, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1470 ) ;
			_cs.Add( 2069, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 11d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1471 ) ;
			_cs.Add( 2070, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 13d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1472 ) ;
			_cs.Add( 2071, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1473 ) ;
			_cs.Add( 2072, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 17d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1474 ) ;
			_cs.Add( 2073, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 19d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1475 ) ;
			_cs.Add( 2074, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1476 ) ;
			_cs.Add( 2075, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 23d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1477 ) ;
			_cs.Add( 2076, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 25d, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1478 ) ;
			_cs.Add( 2077, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1479 ) ;
			_cs.Add( 2078, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1480 ) ;
			_cs.Add( 2079, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1481 ) ;
			_cs.Add( 2080, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1478 ) ;
			_cs.Add( 2084, "", 4254, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2596 ) ;
			_cs.Add( 2085, "", 4267, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -81d, 22.35, 500000d, 280296.016,
			                           0d, 0d, 0d, 0, 0.99993602,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1487 ) ;
			_cs.Add( 2086, "", 4267, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -76.8333333333333, 20.7166666666667, 500000d, 229126.939,
			                           0d, 0d, 0d, 0, 0.99994848,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1488 ) ;
			_cs.Add( 2087, "", 4159, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1482 ) ;
			_cs.Add( 2089, "", 4163, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1490 ) ;
			_cs.Add( 2090, "", 4163, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1491 ) ;
			_cs.Add( 2091, "", 4164, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1492 ) ;
			_cs.Add( 2092, "", 4164, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1493 ) ;
			_cs.Add( 2094, "", 4324, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 106d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1495 ) ;
			_cs.Add( 2096, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1496 ) ;
			_cs.Add( 2097, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3730 ) ;
			_cs.Add( 2098, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 125d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1498 ) ;
			_cs.Add( 2100, "", 4121, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3254 ) ;
			_cs.Add( 2105, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174.764166666667, -36.8797222222222, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3781 ) ;
			_cs.Add( 2106, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 176.466111111111, -37.7611111111111, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3779 ) ;
			_cs.Add( 2107, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177.885555555556, -38.6244444444444, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3780 ) ;
			_cs.Add( 2108, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 176.673611111111, -39.6508333333333, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3772 ) ;
			_cs.Add( 2109, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174.227777777778, -39.1355555555556, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3777 ) ;
			_cs.Add( 2110, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 175.64, -39.5122222222222, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3778 ) ;
			_cs.Add( 2111, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 175.488055555556, -40.2419444444444, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3776 ) ;
			_cs.Add( 2112, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 175.647222222222, -40.9252777777778, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3775 ) ;
			_cs.Add( 2113, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174.776388888889, -41.3011111111111, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3774 ) ;
			_cs.Add( 2114, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 172.671944444444, -40.7147222222222, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3782 ) ;
			_cs.Add( 2115, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 173.299166666667, -41.2744444444444, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3784 ) ;
			_cs.Add( 2116, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 172.108888888889, -41.2897222222222, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3783 ) ;
			_cs.Add( 2117, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.581111111111, -41.8105555555556, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3786 ) ;
			_cs.Add( 2118, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.549722222222, -42.3336111111111, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3787 ) ;
			_cs.Add( 2119, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 173.01, -42.6888888888889, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3788 ) ;
			_cs.Add( 2120, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 173.801944444444, -41.5444444444444, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3785 ) ;
			_cs.Add( 2121, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.979722222222, -42.8861111111111, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3789 ) ;
			_cs.Add( 2122, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.260833333333, -43.11, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3791 ) ;
			_cs.Add( 2123, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168.606111111111, -43.9777777777778, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3794 ) ;
			_cs.Add( 2124, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 172.726944444444, -43.5905555555556, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3790 ) ;
			_cs.Add( 2125, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.360555555556, -43.7486111111111, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3792 ) ;
			_cs.Add( 2126, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.057222222222, -44.4019444444444, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3793 ) ;
			_cs.Add( 2127, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 169.4675, -44.735, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3795 ) ;
			_cs.Add( 2128, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168.398611111111, -45.1327777777778, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3797 ) ;
			_cs.Add( 2129, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 167.738611111111, -45.5636111111111, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3799 ) ;
			_cs.Add( 2130, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.628333333333, -45.8161111111111, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3796 ) ;
			_cs.Add( 2131, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.2825, -45.8613888888889, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 0.99996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3798 ) ;
			_cs.Add( 2132, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168.342777777778, -46.6, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3800 ) ;
			_cs.Add( 2133, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1502 ) ;
			_cs.Add( 2134, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1503 ) ;
			_cs.Add( 2135, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1504 ) ;
			_cs.Add( 2136, "", 4168, 9094, CSPROJ_Transverse_Mercator,
			         projectionParams( -1d, 4.66666666666667, 274319.739163358, 0d,
			                           0d, 0d, 0d, 0, 0.99975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3252 ) ;
			_cs.Add( 2138, "", 4609, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -68.5, 44d, 0d, 0d,
			                           60d, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1368 ) ;
			_cs.Add( 2139, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -55.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1420 ) ;
		}

		private static void addProjectedSystems2140To2396( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 2140, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -58.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1421 ) ;
			_cs.Add( 2141, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -61.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1422 ) ;
			_cs.Add( 2142, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -64.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1423 ) ;
			_cs.Add( 2143, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1424 ) ;
			_cs.Add( 2144, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1425 ) ;
			_cs.Add( 2145, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -73.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1426 ) ;
			_cs.Add( 2146, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1427 ) ;
			_cs.Add( 2147, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -79.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1428 ) ;
			_cs.Add( 2148, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1446 ) ;
			_cs.Add( 2149, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1443 ) ;
			_cs.Add( 2150, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1428 ) ;
			_cs.Add( 2151, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1506 ) ;
			_cs.Add( 2152, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1507 ) ;
			_cs.Add( 2153, "", 4140, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1508 ) ;
			_cs.Add( 2154, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 46.5, 700000d, 6600000d,
			                           49d, 44d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1096 ) ;
			_cs.Add( 2155, "", 4169, 9003, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 170d, -14.2666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1027 ) ;
			_cs.Add( 2166, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1512 ) ;
			_cs.Add( 2167, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1513 ) ;
			_cs.Add( 2168, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1512 ) ;
			_cs.Add( 2172, "", 4179, 9001, 9809,
			         projectionParams( 21.5027777777778, 53.0019444444444, 4603000d, 5806000d,
			                           0d, 0d, 0d, 0, 0.9998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1516 ) ;
			_cs.Add( 2173, "", 4179, 9001, 9809,
			         projectionParams( 17.0083333333333, 53.5833333333333, 3501000d, 5999000d,
			                           0d, 0d, 0d, 0, 0.9998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1517 ) ;
			_cs.Add( 2174, "", 4179, 9001, 9809,
			         projectionParams( 16.6722222222222, 51.6708333333333, 3703000d, 5627000d,
			                           0d, 0d, 0d, 0, 0.9998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1518 ) ;
			_cs.Add( 2175, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18.9583333333333, 0d, 237000d, -4700000d,
			                           0d, 0d, 0d, 0, 0.999983,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1519 ) ;
			_cs.Add( 2192, "", 4230, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 2.33722916666667, 46.8, 600000d, 2200000d,
			                           0d, 0d, 0d, 0, 0.99987742,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1326 ) ;
			_cs.Add( 2193, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 173d, 0d, 1600000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3973 ) ;
			_cs.Add( 2195, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3110 ) ;
			_cs.Add( 2196, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9.5, 0d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2531 ) ;
			_cs.Add( 2197, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2532 ) ;
			_cs.Add( 2198, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 900000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2533 ) ;
			_cs.Add( 2200, "", 4122, 9001, 9809,
			         projectionParams( -66.5, 46.5, 300000d, 800000d,
			                           0d, 0d, 0d, 0, 0.999912,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1447 ) ;
			_cs.Add( 2204, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.6666666666667, 609601.219202438, 30480.0609601219,
			                           35.25, 36.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 2205, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 500000d, 0d,
			                           37.9666666666667, 38.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
			_cs.Add( 2206, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1524 ) ;
			_cs.Add( 2207, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1525 ) ;
			_cs.Add( 2208, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 11500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1526 ) ;
			_cs.Add( 2209, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 12500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1527 ) ;
			_cs.Add( 2210, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1528 ) ;
			_cs.Add( 2211, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 42d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1529 ) ;
			_cs.Add( 2212, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1530 ) ;
			_cs.Add( 2213, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2546 ) ;
			_cs.Add( 2219, "", 4122, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1531 ) ;
			_cs.Add( 2220, "", 4122, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1532 ) ;
			_cs.Add( 2222, "", 4269, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.166666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2167 ) ;
			_cs.Add( 2223, "", 4269, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -111.916666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2166 ) ;
			_cs.Add( 2224, "", 4269, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -113.75, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2168 ) ;
			_cs.Add( 2225, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 39.3333333333333, 2000000.0001016, 500000.0001016,
			                           41.6666666666667, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2175 ) ;
			_cs.Add( 2226, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 37.6666666666667, 2000000.0001016, 500000.0001016,
			                           39.8333333333333, 38.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2176 ) ;
			_cs.Add( 2227, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 36.5, 2000000.0001016, 500000.0001016,
			                           38.4333333333333, 37.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2177 ) ;
			_cs.Add( 2228, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -119d, 35.3333333333333, 2000000.0001016, 500000.0001016,
			                           37.25, 36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2178 ) ;
			_cs.Add( 2229, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118d, 33.5, 2000000.0001016, 500000.0001016,
			                           35.4666666666667, 34.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2182 ) ;
			_cs.Add( 2230, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -116.25, 32.1666666666667, 2000000.0001016, 500000.0001016,
			                           33.8833333333333, 32.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2180 ) ;
			_cs.Add( 2231, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 39.3333333333333, 914401.828803658, 304800.609601219,
			                           40.7833333333333, 39.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2184 ) ;
			_cs.Add( 2232, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 37.8333333333333, 914401.828803658, 304800.609601219,
			                           39.75, 38.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2183 ) ;
			_cs.Add( 2233, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 36.6666666666667, 914401.828803658, 304800.609601219,
			                           38.4333333333333, 37.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2185 ) ;
			_cs.Add( 2234, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -72.75, 40.8333333333333, 304800.609601219, 152400.30480061,
			                           41.8666666666667, 41.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1377 ) ;
			_cs.Add( 2235, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -75.4166666666667, 38d, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1378 ) ;
			_cs.Add( 2236, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 24.3333333333333, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2186 ) ;
			_cs.Add( 2237, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82d, 24.3333333333333, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2188 ) ;
			_cs.Add( 2238, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.5, 29d, 600000, 0d,
			                           30.75, 29.5833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2187 ) ;
			_cs.Add( 2239, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.1666666666667, 30d, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2189 ) ;
			_cs.Add( 2240, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -84.1666666666667, 30d, 699999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2190 ) ;
			_cs.Add( 2241, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -112.166666666667, 41.6666666666667, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2192 ) ;
			_cs.Add( 2242, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 41.6666666666667, 500000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2191 ) ;
			_cs.Add( 2243, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.75, 41.6666666666667, 800000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2193 ) ;
			_cs.Add( 2244, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 99999.9998983998, 249364.998729997,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 2245, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 900000, 249364.998729997,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 2246, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 500000.0001016, 0d,
			                           37.9666666666667, 38.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
			_cs.Add( 2247, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 500000.0001016, 500000.0001016,
			                           37.9333333333333, 36.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2203 ) ;
			_cs.Add( 2248, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77d, 37.6666666666667, 399999.9998984, 0d,
			                           39.45, 38.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1389 ) ;
			_cs.Add( 2249, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -71.5, 41d, 200000.0001016, 750000,
			                           42.6833333333333, 41.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2209 ) ;
			_cs.Add( 2250, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70.5, 41d, 500000.0001016, 0d,
			                           41.4833333333333, 41.2833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2208 ) ;
			_cs.Add( 2251, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -87d, 44.7833333333333, 7999999.999968, 0d,
			                           47.0833333333333, 45.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1723 ) ;
			_cs.Add( 2252, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 43.3166666666667, 5999999.999976, 0d,
			                           45.7, 44.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1724 ) ;
			_cs.Add( 2253, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 41.5, 3999999.999984, 0d,
			                           43.6666666666667, 42.1, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1725 ) ;
			_cs.Add( 2254, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.8333333333333, 29.5, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2216 ) ;
			_cs.Add( 2255, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.3333333333333, 29.5, 699999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2217 ) ;
			_cs.Add( 2256, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 44.25, 599999.9999976, 0d,
			                           49d, 45d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1395 ) ;
			_cs.Add( 2257, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -104.333333333333, 31d, 165000, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2228 ) ;
			_cs.Add( 2258, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -106.25, 31d, 500000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2231 ) ;
			_cs.Add( 2259, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.833333333333, 31d, 830000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999916667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2232 ) ;
			_cs.Add( 2260, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2234 ) ;
			_cs.Add( 2261, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5833333333333, 40d, 249999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2233 ) ;
			_cs.Add( 2262, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -78.5833333333333, 40d, 350000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2236 ) ;
			_cs.Add( 2263, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.1666666666667, 300000, 0d,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
			_cs.Add( 2264, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.219202438, 0d,
			                           36.1666666666667, 34.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 2265, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 47d, 599999.9999976, 0d,
			                           48.7333333333333, 47.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2237 ) ;
			_cs.Add( 2266, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 45.6666666666667, 599999.9999976, 0d,
			                           47.4833333333333, 46.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2238 ) ;
			_cs.Add( 2267, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 35d, 600000, 0d,
			                           36.7666666666667, 35.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2241 ) ;
			_cs.Add( 2268, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 33.3333333333333, 600000, 0d,
			                           35.2333333333333, 33.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2242 ) ;
			_cs.Add( 2269, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 43.6666666666667, 2500000.0001424, 0d,
			                           46d, 44.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2243 ) ;
			_cs.Add( 2270, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.6666666666667, 1500000.0001464, 0d,
			                           44d, 42.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2244 ) ;
			_cs.Add( 2271, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 40.1666666666667, 600000, 0d,
			                           41.95, 40.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2245 ) ;
			_cs.Add( 2272, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 600000, 0d,
			                           40.9666666666667, 39.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 2273, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 31.8333333333333, 609600d, 0d,
			                           34.8333333333333, 32.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1409 ) ;
			_cs.Add( 2274, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.3333333333333, 600000, 0d,
			                           36.4166666666667, 35.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 2392, "", 4123, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1537 ) ;
			_cs.Add( 2393, "", 4123, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1538 ) ;
			_cs.Add( 2394, "", 4123, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1539 ) ;
			_cs.Add( 2395, "", 4164, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1492 ) ;
			_cs.Add( 2396, "", 4164, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1493 ) ;
		}

		private static void addProjectedSystems2397To2557( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 2397, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1512 ) ;
			_cs.Add( 2398, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1513 ) ;
			_cs.Add( 2399, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1514 ) ;
			_cs.Add( 2400, "", 4124, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15.8082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1225 ) ;
			_cs.Add( 2401, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 25500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2711 ) ;
			_cs.Add( 2402, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 78d, 0d, 26500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2712 ) ;
			_cs.Add( 2403, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 27500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2713 ) ;
			_cs.Add( 2404, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 84d, 0d, 28500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2714 ) ;
			_cs.Add( 2405, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 29500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2715 ) ;
			_cs.Add( 2406, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 90d, 0d, 30500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2716 ) ;
			_cs.Add( 2407, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2717 ) ;
			_cs.Add( 2408, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 96d, 0d, 32500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2718 ) ;
			_cs.Add( 2409, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 33500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2719 ) ;
			_cs.Add( 2410, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 102d, 0d, 34500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2720 ) ;
			_cs.Add( 2411, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 35500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2721 ) ;
			_cs.Add( 2412, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 108d, 0d, 36500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2722 ) ;
			_cs.Add( 2413, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 37500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2723 ) ;
			_cs.Add( 2414, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 114d, 0d, 38500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2724 ) ;
			_cs.Add( 2415, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 39500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2725 ) ;
			_cs.Add( 2416, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 120d, 0d, 40500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2726 ) ;
			_cs.Add( 2417, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 41500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2727 ) ;
			_cs.Add( 2418, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 126d, 0d, 42500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2728 ) ;
			_cs.Add( 2419, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 43500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2729 ) ;
			_cs.Add( 2420, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 132d, 0d, 44500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2730 ) ;
			_cs.Add( 2421, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 45500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2731 ) ;
			_cs.Add( 2422, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2711 ) ;
			_cs.Add( 2423, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 78d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2712 ) ;
			_cs.Add( 2424, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2713 ) ;
			_cs.Add( 2425, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 84d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2714 ) ;
			_cs.Add( 2426, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2715 ) ;
			_cs.Add( 2427, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 90d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2716 ) ;
			_cs.Add( 2428, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2717 ) ;
			_cs.Add( 2429, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 96d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2718 ) ;
			_cs.Add( 2430, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2719 ) ;
			_cs.Add( 2431, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 102d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2720 ) ;
			_cs.Add( 2432, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2721 ) ;
			_cs.Add( 2433, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 108d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2722 ) ;
			_cs.Add( 2434, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2723 ) ;
			_cs.Add( 2435, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 114d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2724 ) ;
			_cs.Add( 2436, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2725 ) ;
			_cs.Add( 2437, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 120d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2726 ) ;
			_cs.Add( 2438, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2727 ) ;
			_cs.Add( 2439, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 126d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2728 ) ;
			_cs.Add( 2440, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2729 ) ;
			_cs.Add( 2441, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 132d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2730 ) ;
			_cs.Add( 2442, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2731 ) ;
			_cs.Add( 2443, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129.5, 33d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1854 ) ;
			_cs.Add( 2444, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131d, 33d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1855 ) ;
			_cs.Add( 2445, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 132.166666666667, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1856 ) ;
			_cs.Add( 2446, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 133.5, 33d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1857 ) ;
			_cs.Add( 2447, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 134.333333333333, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1858 ) ;
			_cs.Add( 2448, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 136d, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1859 ) ;
			_cs.Add( 2449, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 137.166666666667, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1860 ) ;
			_cs.Add( 2450, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 138.5, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1861 ) ;
			_cs.Add( 2451, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 139.833333333333, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1862 ) ;
			_cs.Add( 2452, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 140.833333333333, 40d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1863 ) ;
			_cs.Add( 2453, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 140.25, 44d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1864 ) ;
			_cs.Add( 2454, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 142.25, 44d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1865 ) ;
			_cs.Add( 2455, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 144.25, 44d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1866 ) ;
			_cs.Add( 2456, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 142d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1867 ) ;
			_cs.Add( 2457, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127.5, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1868 ) ;
			_cs.Add( 2458, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 124d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1869 ) ;
			_cs.Add( 2459, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1870 ) ;
			_cs.Add( 2460, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 136d, 20d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1871 ) ;
			_cs.Add( 2461, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 154d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1872 ) ;
			_cs.Add( 2462, "", 4191, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3212 ) ;
			_cs.Add( 2523, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2653 ) ;
			_cs.Add( 2524, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2654 ) ;
			_cs.Add( 2525, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2655 ) ;
			_cs.Add( 2526, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2656 ) ;
			_cs.Add( 2527, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 11500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2657 ) ;
			_cs.Add( 2528, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 12500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2658 ) ;
			_cs.Add( 2529, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2659 ) ;
			_cs.Add( 2530, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 42d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2660 ) ;
			_cs.Add( 2531, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2661 ) ;
			_cs.Add( 2532, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 48d, 0d, 16500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2662 ) ;
			_cs.Add( 2533, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 17500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2663 ) ;
			_cs.Add( 2534, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 54d, 0d, 18500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2664 ) ;
			_cs.Add( 2535, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2665 ) ;
			_cs.Add( 2536, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 60d, 0d, 20500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2666 ) ;
			_cs.Add( 2537, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 21500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2667 ) ;
			_cs.Add( 2538, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 66d, 0d, 22500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2668 ) ;
			_cs.Add( 2539, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 23500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2669 ) ;
			_cs.Add( 2540, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 72d, 0d, 24500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2670 ) ;
			_cs.Add( 2541, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 25500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2671 ) ;
			_cs.Add( 2542, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 78d, 0d, 26500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2672 ) ;
			_cs.Add( 2543, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 27500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2673 ) ;
			_cs.Add( 2544, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 84d, 0d, 28500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2674 ) ;
			_cs.Add( 2545, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 29500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2675 ) ;
			_cs.Add( 2546, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 90d, 0d, 30500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2676 ) ;
			_cs.Add( 2547, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2677 ) ;
			_cs.Add( 2548, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 96d, 0d, 32500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2678 ) ;
			_cs.Add( 2549, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 33500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2679 ) ;
			_cs.Add( 2551, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 102d, 0d, 34500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2680 ) ;
			_cs.Add( 2552, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 35500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2681 ) ;
			_cs.Add( 2553, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 108d, 0d, 36500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2682 ) ;
			_cs.Add( 2554, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 37500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2683 ) ;
			_cs.Add( 2555, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 114d, 0d, 38500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2684 ) ;
			_cs.Add( 2556, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 39500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2685 ) ;
			_cs.Add( 2557, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 120d, 0d, 40500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2686 ) ;
		}

		private static void addProjectedSystems2558To2761( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 2558, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 41500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2687 ) ;
			_cs.Add( 2559, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 126d, 0d, 42500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2688 ) ;
			_cs.Add( 2560, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 43500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2689 ) ;
			_cs.Add( 2561, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 132d, 0d, 44500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2690 ) ;
			_cs.Add( 2562, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 45500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2691 ) ;
			_cs.Add( 2563, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 138d, 0d, 46500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2692 ) ;
			_cs.Add( 2564, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 47500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2693 ) ;
			_cs.Add( 2565, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 144d, 0d, 48500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2694 ) ;
			_cs.Add( 2566, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 49500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2695 ) ;
			_cs.Add( 2567, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 150d, 0d, 50500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2696 ) ;
			_cs.Add( 2568, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 51500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2697 ) ;
			_cs.Add( 2569, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 156d, 0d, 52500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2698 ) ;
			_cs.Add( 2570, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 53500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2699 ) ;
			_cs.Add( 2571, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 162d, 0d, 54500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2700 ) ;
			_cs.Add( 2572, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 55500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2701 ) ;
			_cs.Add( 2573, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168d, 0d, 56500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2702 ) ;
			_cs.Add( 2574, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 57500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2703 ) ;
			_cs.Add( 2575, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174d, 0d, 58500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2704 ) ;
			_cs.Add( 2576, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 59500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2705 ) ;
			_cs.Add( 2578, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 61500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2707 ) ;
			_cs.Add( 2579, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -174d, 0d, 62500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2708 ) ;
			_cs.Add( 2580, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 63500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2709 ) ;
			_cs.Add( 2581, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -168d, 0d, 64500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2710 ) ;
			_cs.Add( 2582, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2653 ) ;
			_cs.Add( 2583, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2654 ) ;
			_cs.Add( 2584, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2655 ) ;
			_cs.Add( 2585, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2656 ) ;
			_cs.Add( 2586, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2657 ) ;
			_cs.Add( 2587, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2658 ) ;
			_cs.Add( 2588, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2659 ) ;
			_cs.Add( 2589, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 42d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2660 ) ;
			_cs.Add( 2590, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2661 ) ;
			_cs.Add( 2591, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 48d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2662 ) ;
			_cs.Add( 2592, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2663 ) ;
			_cs.Add( 2593, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 54d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2664 ) ;
			_cs.Add( 2594, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2665 ) ;
			_cs.Add( 2595, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 60d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2666 ) ;
			_cs.Add( 2596, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2667 ) ;
			_cs.Add( 2597, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 66d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2668 ) ;
			_cs.Add( 2598, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2669 ) ;
			_cs.Add( 2599, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 72d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2670 ) ;
			_cs.Add( 2600, "", 4669, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1145 ) ;
			_cs.Add( 2601, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2671 ) ;
			_cs.Add( 2602, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 78d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2672 ) ;
			_cs.Add( 2603, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2673 ) ;
			_cs.Add( 2604, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 84d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2674 ) ;
			_cs.Add( 2605, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2675 ) ;
			_cs.Add( 2606, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 90d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2676 ) ;
			_cs.Add( 2607, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2677 ) ;
			_cs.Add( 2608, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 96d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2678 ) ;
			_cs.Add( 2609, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2679 ) ;
			_cs.Add( 2610, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 102d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2680 ) ;
			_cs.Add( 2611, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2681 ) ;
			_cs.Add( 2612, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 108d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2682 ) ;
			_cs.Add( 2613, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2683 ) ;
			_cs.Add( 2614, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 114d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2684 ) ;
			_cs.Add( 2615, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2685 ) ;
			_cs.Add( 2616, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 120d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2686 ) ;
			_cs.Add( 2617, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2687 ) ;
			_cs.Add( 2618, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 126d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2688 ) ;
			_cs.Add( 2619, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2689 ) ;
			_cs.Add( 2620, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 132d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2690 ) ;
			_cs.Add( 2621, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2691 ) ;
			_cs.Add( 2622, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 138d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2692 ) ;
			_cs.Add( 2623, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2693 ) ;
			_cs.Add( 2624, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 144d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2694 ) ;
			_cs.Add( 2625, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2695 ) ;
			_cs.Add( 2626, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 150d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2696 ) ;
			_cs.Add( 2627, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2697 ) ;
			_cs.Add( 2628, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 156d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2698 ) ;
			_cs.Add( 2629, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2699 ) ;
			_cs.Add( 2630, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 162d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2700 ) ;
			_cs.Add( 2631, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2701 ) ;
			_cs.Add( 2632, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2702 ) ;
			_cs.Add( 2633, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2703 ) ;
			_cs.Add( 2634, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2704 ) ;
			_cs.Add( 2635, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2705 ) ;
			_cs.Add( 2636, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 180d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2706 ) ;
			_cs.Add( 2637, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2707 ) ;
			_cs.Add( 2638, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -174d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2708 ) ;
			_cs.Add( 2639, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2709 ) ;
			_cs.Add( 2640, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -168d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2710 ) ;
			_cs.Add( 2641, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2747 ) ;
			_cs.Add( 2642, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2748 ) ;
			_cs.Add( 2643, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2749 ) ;
			_cs.Add( 2644, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2750 ) ;
			_cs.Add( 2645, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 11500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2751 ) ;
			_cs.Add( 2646, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 12500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2752 ) ;
			_cs.Add( 2647, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2753 ) ;
			_cs.Add( 2648, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 42d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2754 ) ;
			_cs.Add( 2649, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2755 ) ;
			_cs.Add( 2650, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 48d, 0d, 16500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2756 ) ;
			_cs.Add( 2651, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 17500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2757 ) ;
			_cs.Add( 2652, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 54d, 0d, 18500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2758 ) ;
			_cs.Add( 2653, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2759 ) ;
			_cs.Add( 2757, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2709 ) ;
			_cs.Add( 2758, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -168d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2710 ) ;
			_cs.Add( 2759, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.8333333333333, 30.5, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.99996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2154 ) ;
			_cs.Add( 2760, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.5, 30d, 600000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2155 ) ;
			_cs.Add( 2761, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.166666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2167 ) ;
		}

		private static void addProjectedSystems2762To2861( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 2762, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111.916666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2166 ) ;
			_cs.Add( 2763, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -113.75, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2168 ) ;
			_cs.Add( 2764, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 34.3333333333333, 400000d, 0d,
			                           36.2333333333333, 34.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2169 ) ;
			_cs.Add( 2765, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 32.6666666666667, 400000d, 400000d,
			                           34.7666666666667, 33.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2170 ) ;
			_cs.Add( 2766, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 39.3333333333333, 2000000d, 500000d,
			                           41.6666666666667, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2175 ) ;
			_cs.Add( 2767, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 37.6666666666667, 2000000d, 500000d,
			                           39.8333333333333, 38.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2176 ) ;
			_cs.Add( 2768, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 36.5, 2000000d, 500000d,
			                           38.4333333333333, 37.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2177 ) ;
			_cs.Add( 2769, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -119d, 35.3333333333333, 2000000d, 500000d,
			                           37.25, 36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2178 ) ;
			_cs.Add( 2770, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118d, 33.5, 2000000d, 500000d,
			                           35.4666666666667, 34.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2182 ) ;
			_cs.Add( 2771, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -116.25, 32.1666666666667, 2000000d, 500000d,
			                           33.8833333333333, 32.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2180 ) ;
			_cs.Add( 2772, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 39.3333333333333, 914401.8289, 304800.6096,
			                           40.7833333333333, 39.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2184 ) ;
			_cs.Add( 2773, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 37.8333333333333, 914401.8289, 304800.6096,
			                           39.75, 38.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2183 ) ;
			_cs.Add( 2774, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 36.6666666666667, 914401.8289, 304800.6096,
			                           38.4333333333333, 37.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2185 ) ;
			_cs.Add( 2775, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -72.75, 40.8333333333333, 304800.6096, 152400.3048,
			                           41.8666666666667, 41.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1377 ) ;
			_cs.Add( 2776, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75.4166666666667, 38d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1378 ) ;
			_cs.Add( 2777, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 24.3333333333333, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2186 ) ;
			_cs.Add( 2778, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82d, 24.3333333333333, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2188 ) ;
			_cs.Add( 2779, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.5, 29d, 600000d, 0d,
			                           30.75, 29.5833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2187 ) ;
			_cs.Add( 2780, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.1666666666667, 30d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2189 ) ;
			_cs.Add( 2781, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -84.1666666666667, 30d, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2190 ) ;
			_cs.Add( 2782, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -155.5, 18.8333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1546 ) ;
			_cs.Add( 2783, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -156.666666666667, 20.3333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1547 ) ;
			_cs.Add( 2784, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 21.1666666666667, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1548 ) ;
			_cs.Add( 2785, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159.5, 21.8333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1549 ) ;
			_cs.Add( 2786, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -160.166666666667, 21.6666666666667, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1550 ) ;
			_cs.Add( 2787, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -112.166666666667, 41.6666666666667, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2192 ) ;
			_cs.Add( 2788, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 41.6666666666667, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2191 ) ;
			_cs.Add( 2789, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.75, 41.6666666666667, 800000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2193 ) ;
			_cs.Add( 2790, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.3333333333333, 36.6666666666667, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2194 ) ;
			_cs.Add( 2791, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.1666666666667, 36.6666666666667, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2195 ) ;
			_cs.Add( 2792, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 100000d, 250000d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 2793, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 900000d, 250000d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 2794, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 41.5, 1500000d, 1000000d,
			                           43.2666666666667, 42.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2198 ) ;
			_cs.Add( 2795, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 40d, 500000d, 0d,
			                           41.7833333333333, 40.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2199 ) ;
			_cs.Add( 2796, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 38.3333333333333, 400000d, 0d,
			                           39.7833333333333, 38.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2200 ) ;
			_cs.Add( 2797, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 36.6666666666667, 400000d, 400000d,
			                           38.5666666666667, 37.2666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2201 ) ;
			_cs.Add( 2798, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 500000d, 0d,
			                           37.9666666666667, 38.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
			_cs.Add( 2799, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 500000d, 500000d,
			                           37.9333333333333, 36.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2203 ) ;
			_cs.Add( 2800, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92.5, 30.5, 1000000d, 0d,
			                           32.6666666666667, 31.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2204 ) ;
			_cs.Add( 2801, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 28.5, 1000000d, 0d,
			                           30.7, 29.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2529 ) ;
			_cs.Add( 2802, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.5, 43.6666666666667, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2206 ) ;
			_cs.Add( 2803, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.1666666666667, 42.8333333333333, 900000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2207 ) ;
			_cs.Add( 2804, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77d, 37.6666666666667, 400000d, 0d,
			                           39.45, 38.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1389 ) ;
			_cs.Add( 2805, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -71.5, 41d, 200000d, 750000d,
			                           42.6833333333333, 41.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2209 ) ;
			_cs.Add( 2806, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70.5, 41d, 500000d, 0d,
			                           41.4833333333333, 41.2833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2208 ) ;
			_cs.Add( 2807, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -87d, 44.7833333333333, 8000000d, 0d,
			                           47.0833333333333, 45.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1723 ) ;
			_cs.Add( 2808, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 43.3166666666667, 6000000d, 0d,
			                           45.7, 44.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1724 ) ;
			_cs.Add( 2809, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 41.5, 4000000d, 0d,
			                           43.6666666666667, 42.1, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1725 ) ;
			_cs.Add( 2810, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.1, 46.5, 800000d, 100000d,
			                           48.6333333333333, 47.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2214 ) ;
			_cs.Add( 2811, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94.25, 45d, 800000d, 100000d,
			                           47.05, 45.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2213 ) ;
			_cs.Add( 2812, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94d, 43d, 800000d, 100000d,
			                           45.2166666666667, 43.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2215 ) ;
			_cs.Add( 2813, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.8333333333333, 29.5, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2216 ) ;
			_cs.Add( 2814, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.3333333333333, 29.5, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2217 ) ;
			_cs.Add( 2815, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.5, 35.8333333333333, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2219 ) ;
			_cs.Add( 2816, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -92.5, 35.8333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2218 ) ;
			_cs.Add( 2817, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -94.5, 36.1666666666667, 850000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2220 ) ;
			_cs.Add( 2818, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 44.25, 600000d, 0d,
			                           49d, 45d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1395 ) ;
			_cs.Add( 2819, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 39.8333333333333, 500000d, 0d,
			                           43d, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1396 ) ;
			_cs.Add( 2820, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.583333333333, 34.75, 200000d, 8000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2224 ) ;
			_cs.Add( 2821, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -116.666666666667, 34.75, 500000d, 6000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2223 ) ;
			_cs.Add( 2822, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -118.583333333333, 34.75, 800000d, 4000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2225 ) ;
			_cs.Add( 2823, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.6666666666667, 42.5, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1398 ) ;
			_cs.Add( 2824, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1399 ) ;
			_cs.Add( 2825, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -104.333333333333, 31d, 165000d, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2228 ) ;
			_cs.Add( 2826, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -106.25, 31d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2231 ) ;
			_cs.Add( 2827, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.833333333333, 31d, 830000d, 0d,
			                           0d, 0d, 0d, 0, 0.999916667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2232 ) ;
			_cs.Add( 2828, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2234 ) ;
			_cs.Add( 2829, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5833333333333, 40d, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2233 ) ;
			_cs.Add( 2830, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -78.5833333333333, 40d, 350000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2236 ) ;
			_cs.Add( 2831, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.1666666666667, 300000d, 0d,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
			_cs.Add( 2832, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 47d, 600000d, 0d,
			                           48.7333333333333, 47.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2237 ) ;
			_cs.Add( 2833, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 45.6666666666667, 600000d, 0d,
			                           47.4833333333333, 46.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2238 ) ;
			_cs.Add( 2834, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 39.6666666666667, 600000d, 0d,
			                           41.7, 40.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2239 ) ;
			_cs.Add( 2835, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 38d, 600000d, 0d,
			                           40.0333333333333, 38.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2240 ) ;
			_cs.Add( 2836, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 35d, 600000d, 0d,
			                           36.7666666666667, 35.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2241 ) ;
			_cs.Add( 2837, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 33.3333333333333, 600000d, 0d,
			                           35.2333333333333, 33.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2242 ) ;
			_cs.Add( 2838, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 43.6666666666667, 2500000d, 0d,
			                           46d, 44.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2243 ) ;
			_cs.Add( 2839, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.6666666666667, 1500000d, 0d,
			                           44d, 42.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2244 ) ;
			_cs.Add( 2840, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.5, 41.0833333333333, 100000d, 0d,
			                           0d, 0d, 0d, 0, 0.99999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1408 ) ;
			_cs.Add( 2841, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 43.8333333333333, 600000d, 0d,
			                           45.6833333333333, 44.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 2842, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 600000d, 0d,
			                           44.4, 42.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2250 ) ;
			_cs.Add( 2843, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.3333333333333, 600000d, 0d,
			                           36.4166666666667, 35.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 2844, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -101.5, 34d, 200000d, 1000000d,
			                           36.1833333333333, 34.65, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2253 ) ;
			_cs.Add( 2845, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 31.6666666666667, 600000d, 2000000d,
			                           33.9666666666667, 32.1333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2254 ) ;
			_cs.Add( 2846, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 29.6666666666667, 700000d, 3000000d,
			                           31.8833333333333, 30.1166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2252 ) ;
			_cs.Add( 2847, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -99d, 27.8333333333333, 600000d, 4000000d,
			                           30.2833333333333, 28.3833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2527 ) ;
			_cs.Add( 2848, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 25.6666666666667, 300000d, 5000000d,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2528 ) ;
			_cs.Add( 2849, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000d, 1000000d,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 2850, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000d, 2000000d,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 2851, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000d, 3000000d,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 2852, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -72.5, 42.5, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999964286,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1414 ) ;
			_cs.Add( 2853, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 37.6666666666667, 3500000d, 2000000d,
			                           39.2, 38.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2260 ) ;
			_cs.Add( 2854, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 36.3333333333333, 3500000d, 1000000d,
			                           37.9666666666667, 36.7666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2261 ) ;
			_cs.Add( 2855, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.833333333333, 47d, 500000d, 0d,
			                           48.7333333333333, 47.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2273 ) ;
			_cs.Add( 2856, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 45.3333333333333, 500000d, 0d,
			                           47.3333333333333, 45.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2274 ) ;
			_cs.Add( 2857, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 38.5, 600000d, 0d,
			                           40.25, 39d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2264 ) ;
			_cs.Add( 2858, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 37d, 600000d, 0d,
			                           38.8833333333333, 37.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2265 ) ;
			_cs.Add( 2859, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 45.1666666666667, 600000d, 0d,
			                           46.7666666666667, 45.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2267 ) ;
			_cs.Add( 2860, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 43.8333333333333, 600000d, 0d,
			                           45.5, 44.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2266 ) ;
			_cs.Add( 2861, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 42d, 600000d, 0d,
			                           44.0666666666667, 42.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2268 ) ;
		}

		private static void addProjectedSystems2862To2972( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 2862, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105.166666666667, 40.5, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2269 ) ;
			_cs.Add( 2863, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.333333333333, 40.5, 400000d, 100000d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2270 ) ;
			_cs.Add( 2864, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -108.75, 40.5, 600000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2272 ) ;
			_cs.Add( 2865, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.083333333333, 40.5, 800000d, 100000d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2271 ) ;
			_cs.Add( 2866, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -66.4333333333333, 17.8333333333333, 200000d, 200000d,
			                           18.4333333333333, 18.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3634 ) ;
			_cs.Add( 2867, "", 4152, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.166666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2167 ) ;
			_cs.Add( 2868, "", 4152, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -111.916666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2166 ) ;
			_cs.Add( 2869, "", 4152, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -113.75, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2168 ) ;
			_cs.Add( 2870, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 39.3333333333333, 2000000.0001016, 500000.0001016,
			                           41.6666666666667, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2175 ) ;
			_cs.Add( 2871, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 37.6666666666667, 2000000.0001016, 500000.0001016,
			                           39.8333333333333, 38.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2176 ) ;
			_cs.Add( 2872, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 36.5, 2000000.0001016, 500000.0001016,
			                           38.4333333333333, 37.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2177 ) ;
			_cs.Add( 2873, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -119d, 35.3333333333333, 2000000.0001016, 500000.0001016,
			                           37.25, 36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2178 ) ;
			_cs.Add( 2874, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118d, 33.5, 2000000.0001016, 500000.0001016,
			                           35.4666666666667, 34.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2182 ) ;
			_cs.Add( 2875, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -116.25, 32.1666666666667, 2000000.0001016, 500000.0001016,
			                           33.8833333333333, 32.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2180 ) ;
			_cs.Add( 2876, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 39.3333333333333, 914401.828803658, 304800.609601219,
			                           40.7833333333333, 39.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2184 ) ;
			_cs.Add( 2877, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 37.8333333333333, 914401.828803658, 304800.609601219,
			                           39.75, 38.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2183 ) ;
			_cs.Add( 2878, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 36.6666666666667, 914401.828803658, 304800.609601219,
			                           38.4333333333333, 37.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2185 ) ;
			_cs.Add( 2879, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -72.75, 40.8333333333333, 304800.609601219, 152400.30480061,
			                           41.8666666666667, 41.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1377 ) ;
			_cs.Add( 2880, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -75.4166666666667, 38d, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1378 ) ;
			_cs.Add( 2881, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 24.3333333333333, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2186 ) ;
			_cs.Add( 2882, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82d, 24.3333333333333, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2188 ) ;
			_cs.Add( 2883, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.5, 29d, 600000, 0d,
			                           30.75, 29.5833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2187 ) ;
			_cs.Add( 2884, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.1666666666667, 30d, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2189 ) ;
			_cs.Add( 2885, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -84.1666666666667, 30d, 699999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2190 ) ;
			_cs.Add( 2886, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -112.166666666667, 41.6666666666667, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2192 ) ;
			_cs.Add( 2887, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 41.6666666666667, 500000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2191 ) ;
			_cs.Add( 2888, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.75, 41.6666666666667, 800000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2193 ) ;
			_cs.Add( 2891, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 500000.0001016, 0d,
			                           37.9666666666667, 38.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
			_cs.Add( 2892, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 500000.0001016, 500000.0001016,
			                           37.9333333333333, 36.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2203 ) ;
			_cs.Add( 2893, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77d, 37.6666666666667, 399999.9998984, 0d,
			                           39.45, 38.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1389 ) ;
			_cs.Add( 2894, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -71.5, 41d, 200000.0001016, 750000,
			                           42.6833333333333, 41.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2209 ) ;
			_cs.Add( 2895, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70.5, 41d, 500000.0001016, 0d,
			                           41.4833333333333, 41.2833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2208 ) ;
			_cs.Add( 2896, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -87d, 44.7833333333333, 7999999.999968, 0d,
			                           47.0833333333333, 45.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1723 ) ;
			_cs.Add( 2897, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 43.3166666666667, 5999999.999976, 0d,
			                           45.7, 44.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1724 ) ;
			_cs.Add( 2898, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 41.5, 3999999.999984, 0d,
			                           43.6666666666667, 42.1, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1725 ) ;
			_cs.Add( 2899, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.8333333333333, 29.5, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2216 ) ;
			_cs.Add( 2900, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.3333333333333, 29.5, 699999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2217 ) ;
			_cs.Add( 2901, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 44.25, 599999.9999976, 0d,
			                           49d, 45d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1395 ) ;
			_cs.Add( 2902, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -104.333333333333, 31d, 165000, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2228 ) ;
			_cs.Add( 2903, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -106.25, 31d, 500000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2231 ) ;
			_cs.Add( 2904, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.833333333333, 31d, 830000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999916667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2232 ) ;
			_cs.Add( 2905, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2234 ) ;
			_cs.Add( 2906, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5833333333333, 40d, 249999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2233 ) ;
			_cs.Add( 2907, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -78.5833333333333, 40d, 350000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2236 ) ;
			_cs.Add( 2908, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.1666666666667, 300000, 0d,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
			_cs.Add( 2909, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 47d, 599999.9999976, 0d,
			                           48.7333333333333, 47.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2237 ) ;
			_cs.Add( 2910, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 45.6666666666667, 599999.9999976, 0d,
			                           47.4833333333333, 46.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2238 ) ;
			_cs.Add( 2911, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 35d, 600000, 0d,
			                           36.7666666666667, 35.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2241 ) ;
			_cs.Add( 2912, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 33.3333333333333, 600000, 0d,
			                           35.2333333333333, 33.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2242 ) ;
			_cs.Add( 2913, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 43.6666666666667, 2500000.0001424, 0d,
			                           46d, 44.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2243 ) ;
			_cs.Add( 2914, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.6666666666667, 1500000.0001464, 0d,
			                           44d, 42.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2244 ) ;
			_cs.Add( 2915, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.3333333333333, 600000, 0d,
			                           36.4166666666667, 35.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 2916, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -101.5, 34d, 200000.0001016, 999999.9998984,
			                           36.1833333333333, 34.65, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2253 ) ;
			_cs.Add( 2917, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 31.6666666666667, 600000, 2000000.0001016,
			                           33.9666666666667, 32.1333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2254 ) ;
			_cs.Add( 2918, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 29.6666666666667, 699999.9998984, 3000000,
			                           31.8833333333333, 30.1166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2252 ) ;
			_cs.Add( 2919, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -99d, 27.8333333333333, 600000, 3999999.9998984,
			                           30.2833333333333, 28.3833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2527 ) ;
			_cs.Add( 2920, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 25.6666666666667, 300000, 5000000.0001016,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2528 ) ;
			_cs.Add( 2921, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000.0001504, 999999.999996,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 2922, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000.0001504, 1999999.999992,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 2923, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000.0001504, 2999999.999988,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 2924, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 37.6666666666667, 3500000.0001016, 2000000.0001016,
			                           39.2, 38.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2260 ) ;
			_cs.Add( 2925, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 36.3333333333333, 3500000.0001016, 999999.9998984,
			                           37.9666666666667, 36.7666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2261 ) ;
			_cs.Add( 2926, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.833333333333, 47d, 500000.0001016, 0d,
			                           48.7333333333333, 47.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2273 ) ;
			_cs.Add( 2927, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 45.3333333333333, 500000.0001016, 0d,
			                           47.3333333333333, 45.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2274 ) ;
			_cs.Add( 2928, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 45.1666666666667, 600000, 0d,
			                           46.7666666666667, 45.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2267 ) ;
			_cs.Add( 2929, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 43.8333333333333, 600000, 0d,
			                           45.5, 44.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2266 ) ;
			_cs.Add( 2930, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 42d, 600000, 0d,
			                           44.0666666666667, 42.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2268 ) ;
			_cs.Add( 2932, "", 4614, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51.2166666666667, 24.45, 200000d, 300000d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1346 ) ;
			_cs.Add( 2933, "", 4613, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1328 ) ;
			_cs.Add( 2934, "", 4820, 9001, CSPROJ_Mercator_1SP,
			         projectionParams( 216.807719444444, 0d, 3900000d, 900000d,
			                           0d, 0d, 0d, 0, 0.997,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1360 ) ;
			_cs.Add( 2942, "", 4615, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1314 ) ;
			_cs.Add( 2943, "", 4616, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2779 ) ;
			_cs.Add( 2944, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -55.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1420 ) ;
			_cs.Add( 2945, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -58.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2290 ) ;
			_cs.Add( 2946, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -61.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2276 ) ;
			_cs.Add( 2947, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -64.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2277 ) ;
			_cs.Add( 2948, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2278 ) ;
			_cs.Add( 2949, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1425 ) ;
			_cs.Add( 2950, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -73.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2279 ) ;
			_cs.Add( 2951, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2280 ) ;
			_cs.Add( 2952, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -79.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2281 ) ;
			_cs.Add( 2953, "", 4617, 9001, 9809,
			         projectionParams( -66.5, 46.5, 2500000d, 7500000d,
			                           0d, 0d, 0d, 0, 0.999912,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1447 ) ;
			_cs.Add( 2954, "", 4617, 9001, 9809,
			         projectionParams( -63d, 47.25, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 0.999912,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1533 ) ;
			_cs.Add( 2955, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3528 ) ;
			_cs.Add( 2956, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3527 ) ;
			_cs.Add( 2957, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3526 ) ;
			_cs.Add( 2958, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3416 ) ;
			_cs.Add( 2959, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3417 ) ;
			_cs.Add( 2960, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3524 ) ;
			_cs.Add( 2961, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3525 ) ;
			_cs.Add( 2962, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2151 ) ;
			_cs.Add( 2964, "", 4267, 9003, 9822,
			         projectionParams( -154d, 50d, 0d, 0d,
			                           55d, 65d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1330 ) ;
			_cs.Add( 2965, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 99999.9998983998, 249999.9998984,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 2966, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 900000, 249999.9998984,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 2967, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 99999.9998983998, 249999.9998984,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 2968, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 900000, 249999.9998984,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 2969, "", 4621, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2828 ) ;
			_cs.Add( 2970, "", 4622, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2829 ) ;
			_cs.Add( 2971, "", 4623, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3766 ) ;
			_cs.Add( 2972, "", 4624, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3144 ) ;
		}

		private static void addProjectedSystems2973To3121( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 2973, "", 4625, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3276 ) ;
			_cs.Add( 2975, "", 4627, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3911 ) ;
			_cs.Add( 2976, "", 4628, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2811 ) ;
			_cs.Add( 2977, "", 4629, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2812 ) ;
			_cs.Add( 2978, "", 4630, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3129 ) ;
			_cs.Add( 2979, "", 4631, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2816 ) ;
			_cs.Add( 2980, "", 4632, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3340 ) ;
			_cs.Add( 2981, "", 4633, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2814 ) ;
			_cs.Add( 2982, "", 4634, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2822 ) ;
			_cs.Add( 2987, "", 4638, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3299 ) ;
			_cs.Add( 2988, "", 4639, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2815 ) ;
			_cs.Add( 2991, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.75, 400000d, 0d,
			                           43d, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1406 ) ;
			_cs.Add( 2992, "", 4269, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.75, 399999.9999984, 0d,
			                           43d, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1406 ) ;
			_cs.Add( 2993, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.75, 400000d, 0d,
			                           43d, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1406 ) ;
			_cs.Add( 2994, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.75, 399999.9999984, 0d,
			                           43d, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1406 ) ;
			_cs.Add( 2995, "", 4641, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3434 ) ;
			_cs.Add( 2996, "", 4642, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2820 ) ;
			_cs.Add( 2997, "", 4643, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2821 ) ;
			_cs.Add( 2998, "", 4644, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2823 ) ;
			_cs.Add( 2999, "", 4646, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2807 ) ;
			_cs.Add( 3000, "", 4613, 9001, CSPROJ_Mercator_1SP,
			         projectionParams( 110d, 0d, 3900000d, 900000d,
			                           0d, 0d, 0d, 0, 0.997,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1360 ) ;
			_cs.Add( 3003, "", 4265, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1718 ) ;
			_cs.Add( 3004, "", 4265, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 2520000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1719 ) ;
			_cs.Add( 3005, "", 4269, 9001, 9822,
			         projectionParams( -126d, 45d, 1000000d, 0d,
			                           50d, 58.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2832 ) ;
			_cs.Add( 3019, "", 4124, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 11.3082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2845 ) ;
			_cs.Add( 3021, "", 4124, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15.8082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2847 ) ;
			_cs.Add( 3023, "", 4124, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 20.3082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2849 ) ;
			_cs.Add( 3025, "", 4308, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 11.3082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2845 ) ;
			_cs.Add( 3027, "", 4308, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15.8082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2847 ) ;
			_cs.Add( 3029, "", 4308, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 20.3082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2849 ) ;
			_cs.Add( 3031, "", GIS_EPSG_WGS84, 9001, 9829,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           -71d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1031 ) ;
			_cs.Add( 3032, "", GIS_EPSG_WGS84, 9001, 9829,
			         projectionParams( 70d, 0d, 6000000d, 6000000d,
			                           -71d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1278 ) ;
			_cs.Add( 3033, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 70d, -50d, 6000000d, 6000000d,
			                           -68.5, -74.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2880 ) ;
			_cs.Add( 3034, "", 4258, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 10d, 52d, 4000000d, 2800000d,
			                           35d, 65d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2881 ) ;
			_cs.Add( 3035, "", 4258, 9001, CSPROJ_Lambert_Azimuthal_Equal_Area,
			         projectionParams( 10d, 52d, 4321000d, 3210000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2881 ) ;
			_cs.Add( 3038, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2855 ) ;
			_cs.Add( 3039, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2856 ) ;
			_cs.Add( 3040, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2122 ) ;
			_cs.Add( 3041, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2123 ) ;
			_cs.Add( 3042, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2124 ) ;
			_cs.Add( 3043, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2125 ) ;
			_cs.Add( 3044, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2126 ) ;
			_cs.Add( 3045, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2127 ) ;
			_cs.Add( 3046, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2128 ) ;
			_cs.Add( 3047, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2129 ) ;
			_cs.Add( 3048, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2130 ) ;
			_cs.Add( 3049, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2131 ) ;
			_cs.Add( 3050, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2867 ) ;
			_cs.Add( 3051, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2868 ) ;
			_cs.Add( 3057, "", 4659, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -19d, 65d, 500000d, 500000d,
			                           64.25, 65.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1120 ) ;
			_cs.Add( 3059, "", 4661, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, -6000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1139 ) ;
			_cs.Add( 3060, "", 4662, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2822 ) ;
			_cs.Add( 3064, "", 4670, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1718 ) ;
			_cs.Add( 3065, "", 4670, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4186 ) ;
			_cs.Add( 3066, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 37d, 0d, 500000d, -3000000d,
			                           0d, 0d, 0d, 0, 0.9998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1130 ) ;
			_cs.Add( 3067, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1095 ) ;
			_cs.Add( 3069, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90d, 0d, 500000d, -4500000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1418 ) ;
			_cs.Add( 3070, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90d, 0d, 520000d, -4480000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1418 ) ;
			_cs.Add( 3071, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90d, 0d, 520000d, -4480000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1418 ) ;
			_cs.Add( 3072, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.875, 43.8333333333333, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2960 ) ;
			_cs.Add( 3073, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69.125, 43d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2959 ) ;
			_cs.Add( 3074, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.375, 42.8333333333333, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2958 ) ;
			_cs.Add( 3075, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.875, 43.8333333333333, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2960 ) ;
			_cs.Add( 3076, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69.125, 43d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2959 ) ;
			_cs.Add( 3077, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.375, 42.8333333333333, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2958 ) ;
			_cs.Add( 3078, "", 4269, 9001, 9812,
			         projectionParams( 0d, 0d, 2546731.496, -4354009.816,
			                           0d, 0d, 0d, 0, 0.9996,
			                           -86d, 45.3091666666667, 337.25556, 0d, 0d, 0d, 0d, 0d, 0d, 337.25556 ),
			         false, 1391 ) ;
			_cs.Add( 3079, "", 4152, 9001, 9812,
			         projectionParams( 0d, 0d, 2546731.496, -4354009.816,
			                           0d, 0d, 0d, 0, 0.9996,
			                           -86d, 45.3091666666667, 337.25556, 0d, 0d, 0d, 0d, 0d, 0d, 337.25556 ),
			         false, 1391 ) ;
			_cs.Add( 3080, "", 4267, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 31.1666666666667, 914400d, 914400d,
			                           27.4166666666667, 34.9166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3081, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 31.1666666666667, 1000000d, 1000000d,
			                           27.4166666666667, 34.9166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3082, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 18d, 1500000d, 5000000d,
			                           27.5, 35d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3083, "", 4269, 9001, 9822,
			         projectionParams( -100d, 18d, 1500000d, 6000000d,
			                           27.5, 35d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3084, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 18d, 1500000d, 5000000d,
			                           27.5, 35d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3085, "", 4152, 9001, 9822,
			         projectionParams( -100d, 18d, 1500000d, 6000000d,
			                           27.5, 35d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3086, "", 4269, 9001, 9822,
			         projectionParams( -84d, 24d, 400000d, 0d,
			                           24d, 31.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1379 ) ;
			_cs.Add( 3087, "", 4152, 9001, 9822,
			         projectionParams( -84d, 24d, 400000d, 0d,
			                           24d, 31.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1379 ) ;
			_cs.Add( 3088, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 1500000d, 1000000d,
			                           37.0833333333333, 38.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1386 ) ;
			_cs.Add( 3089, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 1500000, 999999.9998984,
			                           37.0833333333333, 38.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1386 ) ;
			_cs.Add( 3090, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 1500000d, 1000000d,
			                           37.0833333333333, 38.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1386 ) ;
			_cs.Add( 3091, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 1500000, 999999.9998984,
			                           37.0833333333333, 38.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1386 ) ;
			_cs.Add( 3097, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3959 ) ;
			_cs.Add( 3098, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3960 ) ;
			_cs.Add( 3099, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3961 ) ;
			_cs.Add( 3100, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3962 ) ;
			_cs.Add( 3101, "", 4612, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3963 ) ;
			_cs.Add( 3102, "", 4169, 9003, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -170d, -14.2666666666667, 152400.30480061, 95169.3116586233,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3109 ) ;
			_cs.Add( 3106, "", 4682, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 90d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3217 ) ;
			_cs.Add( 3107, "", 4283, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 135d, -32d, 1000000d, 2000000d,
			                           -28d, -36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2986 ) ;
			_cs.Add( 3108, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -2.41666666666667, 49.5, 47000d, 50000d,
			                           0d, 0d, 0d, 0, 0.999997,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2989 ) ;
			_cs.Add( 3109, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -2.135, 49.225, 40000d, 70000d,
			                           0d, 0d, 0d, 0, 0.9999999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2988 ) ;
			_cs.Add( 3110, "", 4202, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 145d, -37d, 2500000d, 4500000d,
			                           -36d, -38d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2285 ) ;
			_cs.Add( 3111, "", 4283, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 145d, -37d, 2500000d, 2500000d,
			                           -36d, -38d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2285 ) ;
			_cs.Add( 3112, "", 4283, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 134d, 0d, 0d, 0d,
			                           -18d, -36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2575 ) ;
			_cs.Add( 3113, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, -28d, 50000d, 100000d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2990 ) ;
			_cs.Add( 3114, "", 4686, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -80.0775079166667, 4.59620041666667, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3091 ) ;
			_cs.Add( 3115, "", 4686, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -77.0775079166667, 4.59620041666667, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3090 ) ;
			_cs.Add( 3116, "", 4686, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.0775079166667, 4.59620041666667, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1599 ) ;
			_cs.Add( 3117, "", 4686, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.0775079166667, 4.59620041666667, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1600 ) ;
			_cs.Add( 3118, "", 4686, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.0775079166667, 4.59620041666667, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1601 ) ;
			_cs.Add( 3120, "", 4179, 9001, 9809,
			         projectionParams( 21.0833333333333, 50.625, 4637000d, 5467000d,
			                           0d, 0d, 0d, 0, 0.9998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1515 ) ;
			_cs.Add( 3121, "", 4683, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1698 ) ;
		}

		private static void addProjectedSystems3122To3378( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 3122, "", 4683, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 119d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1699 ) ;
			_cs.Add( 3123, "", 4683, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 121d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1700 ) ;
			_cs.Add( 3124, "", 4683, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1701 ) ;
			_cs.Add( 3125, "", 4683, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 125d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1702 ) ;
			_cs.Add( 3126, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 19d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3092 ) ;
			_cs.Add( 3127, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 20d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3093 ) ;
			_cs.Add( 3128, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3094 ) ;
			_cs.Add( 3129, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 22d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3095 ) ;
			_cs.Add( 3130, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 23d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3096 ) ;
			_cs.Add( 3131, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3097 ) ;
			_cs.Add( 3132, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 25d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3098 ) ;
			_cs.Add( 3133, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 26d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3099 ) ;
			_cs.Add( 3134, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3100 ) ;
			_cs.Add( 3135, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 28d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3101 ) ;
			_cs.Add( 3136, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 29d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3102 ) ;
			_cs.Add( 3137, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3103 ) ;
			_cs.Add( 3138, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 31d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3104 ) ;
			_cs.Add( 3146, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3403 ) ;
			_cs.Add( 3147, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3403 ) ;
			_cs.Add( 3150, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3403 ) ;
			_cs.Add( 3151, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3403 ) ;
			_cs.Add( 3153, "", 4617, 9001, 9822,
			         projectionParams( -126d, 45d, 1000000d, 0d,
			                           50d, 58.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2832 ) ;
			_cs.Add( 3154, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3409 ) ;
			_cs.Add( 3155, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3410 ) ;
			_cs.Add( 3156, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3411 ) ;
			_cs.Add( 3157, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3412 ) ;
			_cs.Add( 3158, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3413 ) ;
			_cs.Add( 3159, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3414 ) ;
			_cs.Add( 3160, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3415 ) ;
			_cs.Add( 3161, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85d, 0d, 930000d, 6430000d,
			                           44.5, 53.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1367 ) ;
			_cs.Add( 3162, "", 4617, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85d, 0d, 930000d, 6430000d,
			                           44.5, 53.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1367 ) ;
			_cs.Add( 3163, "", 4749, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 166d, -21.5, 400000d, 300000d,
			                           -20.6666666666667, -22.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3430 ) ;
			_cs.Add( 3164, "", 4750, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2813 ) ;
			_cs.Add( 3165, "", 4644, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 166.44242575, -22.26969175, 0.66, 1.02,
			                           -22.24469175, -22.29469175, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2823 ) ;
			_cs.Add( 3166, "", 4644, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 166.4425, -22.2697222222222, 8.313, -2.354,
			                           -22.2447222222222, -22.2947222222222, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2823 ) ;
			_cs.Add( 3167, "", 4751, 9301, 9812,
			         projectionParams( 0d, 0d, 804670.24, 0d,
			                           0d, 0d, 0d, 0, 0.99984,
			                           102.25, 4d, 323.0257905, 0d, 0d, 0d, 0d, 0d, 0d, 323.130102361111 ),
			         false, 1690 ) ;
			_cs.Add( 3168, "", 4751, 9001, 9812,
			         projectionParams( 0d, 0d, 804670.24, 0d,
			                           0d, 0d, 0d, 0, 0.99984,
			                           102.25, 4d, 323.0257905, 0d, 0d, 0d, 0d, 0d, 0d, 323.130102361111 ),
			         false, 1690 ) ;
			_cs.Add( 3169, "", 4749, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3431 ) ;
			_cs.Add( 3170, "", 4749, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3432 ) ;
			_cs.Add( 3171, "", 4749, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3433 ) ;
			_cs.Add( 3174, "", 4269, 9001, 9822,
			         projectionParams( -84.455955, 45.568977, 1000000d, 1000000d,
			                           42.122774, 49.01518, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3467 ) ;
			_cs.Add( 3175, "", 4269, 9001, 9822,
			         projectionParams( -83.248627, 45.568977, 1000000d, 1000000d,
			                           42.122774, 49.01518, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3468 ) ;
			_cs.Add( 3176, "", 4131, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 106d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1495 ) ;
			_cs.Add( 3178, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3449 ) ;
			_cs.Add( 3179, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3450 ) ;
			_cs.Add( 3180, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3451 ) ;
			_cs.Add( 3181, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3452 ) ;
			_cs.Add( 3182, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3453 ) ;
			_cs.Add( 3183, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3454 ) ;
			_cs.Add( 3184, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3455 ) ;
			_cs.Add( 3185, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3456 ) ;
			_cs.Add( 3186, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3457 ) ;
			_cs.Add( 3187, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3458 ) ;
			_cs.Add( 3188, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3459 ) ;
			_cs.Add( 3189, "", 4747, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3460 ) ;
			_cs.Add( 3200, "", 4132, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 45d, 32.5, 1500000d, 1166200d,
			                           0d, 0d, 0d, 0, 0.9987864078,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1300 ) ;
			_cs.Add( 3294, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 162d, -78d, 0d, 0d,
			                           -76.6666666666667, -79.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3081 ) ;
			_cs.Add( 3301, "", 4180, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 24d, 57.5175539305556, 500000d, 6375000d,
			                           59.3333333333333, 58d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1090 ) ;
			_cs.Add( 3303, "", 4688, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3133 ) ;
			_cs.Add( 3304, "", 4690, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3124 ) ;
			_cs.Add( 3305, "", 4691, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3125 ) ;
			_cs.Add( 3306, "", 4692, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3126 ) ;
			_cs.Add( 3307, "", 4693, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2362 ) ;
			_cs.Add( 3308, "", 4283, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 147d, -33.25, 9300000d, 4500000d,
			                           -30.75, -35.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3139 ) ;
			_cs.Add( 3309, "", 4267, 9001, 9822,
			         projectionParams( -120d, 0d, 0d, -4000000d,
			                           34d, 40.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1375 ) ;
			_cs.Add( 3310, "", 4269, 9001, 9822,
			         projectionParams( -120d, 0d, 0d, -4000000d,
			                           34d, 40.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1375 ) ;
			_cs.Add( 3311, "", 4152, 9001, 9822,
			         projectionParams( -120d, 0d, 0d, -4000000d,
			                           34d, 40.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1375 ) ;
			_cs.Add( 3312, "", 4623, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3765 ) ;
			_cs.Add( 3313, "", 4624, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3145 ) ;
			_cs.Add( 3328, "", 4179, 9001, 9809,
			         projectionParams( 19.1666666666667, 52.1666666666667, 500000d, 500000d,
			                           0d, 0d, 0d, 0, 0.999714,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3293 ) ;
			_cs.Add( 3329, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3580 ) ;
			_cs.Add( 3330, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3581 ) ;
			_cs.Add( 3331, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3583 ) ;
			_cs.Add( 3332, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3585 ) ;
			_cs.Add( 3333, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1792 ) ;
			_cs.Add( 3334, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3577 ) ;
			_cs.Add( 3335, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3579 ) ;
			_cs.Add( 3336, "", 4698, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2816 ) ;
			_cs.Add( 3338, "", 4269, 9001, 9822,
			         projectionParams( -154d, 50d, 0d, 0d,
			                           55d, 65d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1330 ) ;
			_cs.Add( 3346, "", 4669, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1145 ) ;
			_cs.Add( 3347, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.8666666666667, 63.390675, 6200000d, 3000000d,
			                           49d, 77d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1061 ) ;
			_cs.Add( 3348, "", 4617, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.8666666666667, 63.390675, 6200000d, 3000000d,
			                           49d, 77d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1061 ) ;
			_cs.Add( 3355, "", 4706, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 31d, 30d, 615000d, 810000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2341 ) ;
			_cs.Add( 3358, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.22, 0d,
			                           36.1666666666667, 34.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 3359, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.219202438, 0d,
			                           36.1666666666667, 34.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 3360, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 31.8333333333333, 609600d, 0d,
			                           34.8333333333333, 32.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1409 ) ;
			_cs.Add( 3361, "", 4152, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 31.8333333333333, 609600d, 0d,
			                           34.8333333333333, 32.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1409 ) ;
			_cs.Add( 3362, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 40.1666666666667, 600000d, 0d,
			                           41.95, 40.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2245 ) ;
			_cs.Add( 3363, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 40.1666666666667, 600000, 0d,
			                           41.95, 40.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2245 ) ;
			_cs.Add( 3364, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 600000d, 0d,
			                           40.9666666666667, 39.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 3365, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 600000, 0d,
			                           40.9666666666667, 39.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 3370, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3372 ) ;
			_cs.Add( 3371, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3373 ) ;
			_cs.Add( 3372, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3372 ) ;
			_cs.Add( 3373, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3373 ) ;
			_cs.Add( 3374, "", 4741, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3248 ) ;
			_cs.Add( 3375, "", 4742, 9001, 9812,
			         projectionParams( 0d, 0d, 804671d, 0d,
			                           0d, 0d, 0d, 0, 0.99984,
			                           102.25, 4d, 323.025796466667, 0d, 0d, 0d, 0d, 0d, 0d, 323.130102361111 ),
			         false, 3955 ) ;
			_cs.Add( 3376, "", 4742, 9001, 9812,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.99984,
			                           115d, 4d, 53.31580995, 0d, 0d, 0d, 0d, 0d, 0d, 53.1301023611111 ),
			         false, 3977 ) ;
			_cs.Add( 3377, "", 4742, 9001, 9806,
			         projectionParams( 103.427936236111, 2.12167974444444, -14810.562, 8758.32,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3376 ) ;
			_cs.Add( 3378, "", 4742, 9001, 9806,
			         projectionParams( 101.974905041667, 2.68234763611111, 3673.785, -4240.573,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3377 ) ;
		}

		private static void addProjectedSystems3379To3494( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 3379, "", 4742, 9001, 9806,
			         projectionParams( 102.368298983333, 3.76938808888889, -7368.228, 6485.858,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3378 ) ;
			_cs.Add( 3380, "", 4742, 9001, 9806,
			         projectionParams( 101.389107913889, 3.68464905, -34836.161, 56464.049,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3379 ) ;
			_cs.Add( 3381, "", 4742, 9001, 9806,
			         projectionParams( 103.070275625, 4.9762852, 19594.245, 3371.895,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3380 ) ;
			_cs.Add( 3382, "", 4742, 9001, 9806,
			         projectionParams( 100.344376963889, 5.42151754166667, -23.414, 62.283,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3381 ) ;
			_cs.Add( 3383, "", 4742, 9001, 9806,
			         projectionParams( 100.636371111111, 5.96467271388889, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3382 ) ;
			_cs.Add( 3384, "", 4742, 9001, 9806,
			         projectionParams( 100.815410586111, 4.85906302222222, -1.769, 133454.779,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3383 ) ;
			_cs.Add( 3385, "", 4742, 9001, 9806,
			         projectionParams( 102.295241669444, 5.97254365833333, 13227.851, 8739.894,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3384 ) ;
			_cs.Add( 3389, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 180d, 0d, 60500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2706 ) ;
			_cs.Add( 3390, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 180d, 0d, 60500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2706 ) ;
			_cs.Add( 3391, "", 4743, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3387 ) ;
			_cs.Add( 3392, "", 4743, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3388 ) ;
			_cs.Add( 3393, "", 4743, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3389 ) ;
			_cs.Add( 3395, "", GIS_EPSG_WGS84, 9001, CSPROJ_Mercator_1SP,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3391 ) ;
			_cs.Add( 3396, "", 4746, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3392 ) ;
			_cs.Add( 3397, "", 4746, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3393 ) ;
			_cs.Add( 3398, "", 4745, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3395 ) ;
			_cs.Add( 3399, "", 4745, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3394 ) ;
			_cs.Add( 3400, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9992,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2376 ) ;
			_cs.Add( 3401, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9992,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2376 ) ;
			_cs.Add( 3402, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9992,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2376 ) ;
			_cs.Add( 3403, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9992,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2376 ) ;
			_cs.Add( 3404, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.219202438, 0d,
			                           36.1666666666667, 34.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 3413, "", GIS_EPSG_WGS84, 9001, 9829,
			         projectionParams( -45d, 0d, 0d, 0d,
			                           70d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1996 ) ;
			_cs.Add( 3415, "", 4324, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 114d, 21d, 500000d, 500000d,
			                           18d, 24d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3470 ) ;
			_cs.Add( 3416, "", 4258, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 13.3333333333333, 47.5, 400000d, 400000d,
			                           49d, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1037 ) ;
			_cs.Add( 3417, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 41.5, 1500000, 999999.99998984,
			                           43.2666666666667, 42.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2198 ) ;
			_cs.Add( 3418, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 40d, 500000.00001016, 0d,
			                           41.7833333333333, 40.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2199 ) ;
			_cs.Add( 3419, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 38.3333333333333, 399999.99998984, 0d,
			                           39.7833333333333, 38.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2200 ) ;
			_cs.Add( 3420, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 36.6666666666667, 399999.99998984, 399999.99998984,
			                           38.5666666666667, 37.2666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2201 ) ;
			_cs.Add( 3421, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.583333333333, 34.75, 200000.00001016, 8000000.00001016,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2224 ) ;
			_cs.Add( 3422, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -116.666666666667, 34.75, 500000.00001016, 6000000,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2223 ) ;
			_cs.Add( 3423, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -118.583333333333, 34.75, 800000.00001016, 3999999.99998984,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2225 ) ;
			_cs.Add( 3424, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1399 ) ;
			_cs.Add( 3425, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 41.5, 1500000, 999999.99998984,
			                           43.2666666666667, 42.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2198 ) ;
			_cs.Add( 3426, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 40d, 500000.00001016, 0d,
			                           41.7833333333333, 40.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2199 ) ;
			_cs.Add( 3427, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 38.3333333333333, 399999.99998984, 0d,
			                           39.7833333333333, 38.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2200 ) ;
			_cs.Add( 3428, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 36.6666666666667, 399999.99998984, 399999.99998984,
			                           38.5666666666667, 37.2666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2201 ) ;
			_cs.Add( 3429, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.583333333333, 34.75, 200000.00001016, 8000000.00001016,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2224 ) ;
			_cs.Add( 3430, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -116.666666666667, 34.75, 500000.00001016, 6000000,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2223 ) ;
			_cs.Add( 3431, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -118.583333333333, 34.75, 800000.00001016, 3999999.99998984,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2225 ) ;
			_cs.Add( 3432, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1399 ) ;
			_cs.Add( 3433, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 34.3333333333333, 399999.99998984, 0d,
			                           36.2333333333333, 34.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2169 ) ;
			_cs.Add( 3434, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 32.6666666666667, 399999.99998984, 399999.99998984,
			                           34.7666666666667, 33.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2170 ) ;
			_cs.Add( 3435, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.3333333333333, 36.6666666666667, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2194 ) ;
			_cs.Add( 3436, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.1666666666667, 36.6666666666667, 699999.99998984, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2195 ) ;
			_cs.Add( 3437, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.6666666666667, 42.5, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1398 ) ;
			_cs.Add( 3438, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.5, 41.0833333333333, 99999.99998984, 0d,
			                           0d, 0d, 0d, 0, 0.99999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1408 ) ;
			_cs.Add( 3439, "", 4134, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1544 ) ;
			_cs.Add( 3440, "", 4134, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1545 ) ;
			_cs.Add( 3441, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 34.3333333333333, 399999.99998984, 0d,
			                           36.2333333333333, 34.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2169 ) ;
			_cs.Add( 3442, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 32.6666666666667, 399999.99998984, 399999.99998984,
			                           34.7666666666667, 33.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2170 ) ;
			_cs.Add( 3443, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.3333333333333, 36.6666666666667, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2194 ) ;
			_cs.Add( 3444, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.1666666666667, 36.6666666666667, 699999.99998984, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2195 ) ;
			_cs.Add( 3445, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.6666666666667, 42.5, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1398 ) ;
			_cs.Add( 3446, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.5, 41.0833333333333, 99999.99998984, 0d,
			                           0d, 0d, 0d, 0, 0.99999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1408 ) ;
			_cs.Add( 3447, "", 4258, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 4.35921583333333, 50.797815, 150328d, 166262d,
			                           49.8333333333333, 51.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1347 ) ;
			_cs.Add( 3448, "", 4758, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -77d, 18d, 750000d, 650000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3342 ) ;
			_cs.Add( 3449, "", 4758, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3478 ) ;
			_cs.Add( 3450, "", 4758, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3479 ) ;
			_cs.Add( 3451, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92.5, 30.5, 999999.99998984, 0d,
			                           32.6666666666667, 31.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2204 ) ;
			_cs.Add( 3452, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 28.5, 999999.99998984, 0d,
			                           30.7, 29.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2529 ) ;
			_cs.Add( 3453, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 25.5, 999999.99998984, 0d,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1387 ) ;
			_cs.Add( 3454, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 600000, 0d,
			                           44.4, 42.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 3455, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 600000, 0d,
			                           44.4, 42.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2250 ) ;
			_cs.Add( 3456, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92.5, 30.5, 999999.99998984, 0d,
			                           32.6666666666667, 31.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2204 ) ;
			_cs.Add( 3457, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 28.5, 999999.99998984, 0d,
			                           30.7, 29.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2529 ) ;
			_cs.Add( 3458, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 43.8333333333333, 600000, 0d,
			                           45.6833333333333, 44.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 3459, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 600000, 0d,
			                           44.4, 42.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2250 ) ;
			_cs.Add( 3463, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69.125, 43.5, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2959 ) ;
			_cs.Add( 3464, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69.125, 43.5, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2959 ) ;
			_cs.Add( 3465, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.8333333333333, 30.5, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.99996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2154 ) ;
			_cs.Add( 3466, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.5, 30d, 600000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2155 ) ;
			_cs.Add( 3467, "", 4759, 9001, 9822,
			         projectionParams( -154d, 50d, 0d, 0d,
			                           55d, 65d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1330 ) ;
			_cs.Add( 3468, "", 4759, 9001, 9812,
			         projectionParams( 0d, 0d, 5000000d, -5000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           -133.666666666667, 57d, 323.130102361111, 0d, 0d, 0d, 0d, 0d, 0d, 323.130102361111 ),
			         false, 2156 ) ;
			_cs.Add( 3469, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -142d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2158 ) ;
			_cs.Add( 3470, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -146d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2159 ) ;
			_cs.Add( 3471, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -150d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2160 ) ;
			_cs.Add( 3472, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -154d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2161 ) ;
			_cs.Add( 3473, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2162 ) ;
			_cs.Add( 3474, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -162d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2163 ) ;
			_cs.Add( 3475, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -166d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2164 ) ;
			_cs.Add( 3476, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -170d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2165 ) ;
			_cs.Add( 3477, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -176d, 51d, 1000000d, 0d,
			                           53.8333333333333, 51.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2157 ) ;
			_cs.Add( 3478, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111.916666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2166 ) ;
			_cs.Add( 3479, "", 4759, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -111.916666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2166 ) ;
			_cs.Add( 3480, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.166666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2167 ) ;
			_cs.Add( 3481, "", 4759, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.166666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2167 ) ;
			_cs.Add( 3482, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -113.75, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2168 ) ;
			_cs.Add( 3483, "", 4759, 9002, CSPROJ_Transverse_Mercator,
			         projectionParams( -113.75, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2168 ) ;
			_cs.Add( 3484, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 34.3333333333333, 400000d, 0d,
			                           36.2333333333333, 34.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2169 ) ;
			_cs.Add( 3485, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 34.3333333333333, 399999.99998984, 0d,
			                           36.2333333333333, 34.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2169 ) ;
			_cs.Add( 3486, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 32.6666666666667, 400000d, 400000d,
			                           34.7666666666667, 33.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2170 ) ;
			_cs.Add( 3487, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 32.6666666666667, 399999.99998984, 399999.99998984,
			                           34.7666666666667, 33.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2170 ) ;
			_cs.Add( 3488, "", 4759, 9001, 9822,
			         projectionParams( -120d, 0d, 0d, -4000000d,
			                           34d, 40.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1375 ) ;
			_cs.Add( 3489, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 39.3333333333333, 2000000d, 500000d,
			                           41.6666666666667, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2175 ) ;
			_cs.Add( 3490, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 39.3333333333333, 2000000.0001016, 500000.0001016,
			                           41.6666666666667, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2175 ) ;
			_cs.Add( 3491, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 37.6666666666667, 2000000d, 500000d,
			                           39.8333333333333, 38.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2176 ) ;
			_cs.Add( 3492, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 37.6666666666667, 2000000.0001016, 500000.0001016,
			                           39.8333333333333, 38.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2176 ) ;
			_cs.Add( 3493, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 36.5, 2000000d, 500000d,
			                           38.4333333333333, 37.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2177 ) ;
			_cs.Add( 3494, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 36.5, 2000000.0001016, 500000.0001016,
			                           38.4333333333333, 37.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2177 ) ;
		}

		private static void addProjectedSystems3495To3594( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 3495, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -119d, 35.3333333333333, 2000000d, 500000d,
			                           37.25, 36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2178 ) ;
			_cs.Add( 3496, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -119d, 35.3333333333333, 2000000.0001016, 500000.0001016,
			                           37.25, 36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2178 ) ;
			_cs.Add( 3497, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118d, 33.5, 2000000d, 500000d,
			                           35.4666666666667, 34.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2182 ) ;
			_cs.Add( 3498, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118d, 33.5, 2000000.0001016, 500000.0001016,
			                           35.4666666666667, 34.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2182 ) ;
			_cs.Add( 3499, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -116.25, 32.1666666666667, 2000000d, 500000d,
			                           33.8833333333333, 32.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2180 ) ;
			_cs.Add( 3500, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -116.25, 32.1666666666667, 2000000.0001016, 500000.0001016,
			                           33.8833333333333, 32.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2180 ) ;
			_cs.Add( 3501, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 37.8333333333333, 914401.8289, 304800.6096,
			                           39.75, 38.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2183 ) ;
			_cs.Add( 3502, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 37.8333333333333, 914401.828803658, 304800.609601219,
			                           39.75, 38.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2183 ) ;
			_cs.Add( 3503, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 39.3333333333333, 914401.8289, 304800.6096,
			                           40.7833333333333, 39.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2184 ) ;
			_cs.Add( 3504, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 39.3333333333333, 914401.828803658, 304800.609601219,
			                           40.7833333333333, 39.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2184 ) ;
			_cs.Add( 3505, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 36.6666666666667, 914401.8289, 304800.6096,
			                           38.4333333333333, 37.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2185 ) ;
			_cs.Add( 3506, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 36.6666666666667, 914401.828803658, 304800.609601219,
			                           38.4333333333333, 37.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2185 ) ;
			_cs.Add( 3507, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -72.75, 40.8333333333333, 304800.6096, 152400.3048,
			                           41.8666666666667, 41.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1377 ) ;
			_cs.Add( 3508, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -72.75, 40.8333333333333, 304800.609601219, 152400.30480061,
			                           41.8666666666667, 41.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1377 ) ;
			_cs.Add( 3509, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75.4166666666667, 38d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1378 ) ;
			_cs.Add( 3510, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -75.4166666666667, 38d, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1378 ) ;
			_cs.Add( 3511, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 24.3333333333333, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2186 ) ;
			_cs.Add( 3512, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 24.3333333333333, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2186 ) ;
			_cs.Add( 3513, "", 4759, 9001, 9822,
			         projectionParams( -84d, 24d, 400000d, 0d,
			                           24d, 31.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1379 ) ;
			_cs.Add( 3514, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.5, 29d, 600000d, 0d,
			                           30.75, 29.5833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2187 ) ;
			_cs.Add( 3515, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.5, 29d, 600000, 0d,
			                           30.75, 29.5833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2187 ) ;
			_cs.Add( 3516, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82d, 24.3333333333333, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2188 ) ;
			_cs.Add( 3517, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82d, 24.3333333333333, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2188 ) ;
			_cs.Add( 3518, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.1666666666667, 30d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2189 ) ;
			_cs.Add( 3519, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.1666666666667, 30d, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2189 ) ;
			_cs.Add( 3520, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -84.1666666666667, 30d, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2190 ) ;
			_cs.Add( 3521, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -84.1666666666667, 30d, 699999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2190 ) ;
			_cs.Add( 3522, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 41.6666666666667, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2191 ) ;
			_cs.Add( 3523, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 41.6666666666667, 500000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2191 ) ;
			_cs.Add( 3524, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -112.166666666667, 41.6666666666667, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2192 ) ;
			_cs.Add( 3525, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -112.166666666667, 41.6666666666667, 200000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2192 ) ;
			_cs.Add( 3526, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.75, 41.6666666666667, 800000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2193 ) ;
			_cs.Add( 3527, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.75, 41.6666666666667, 800000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2193 ) ;
			_cs.Add( 3528, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.3333333333333, 36.6666666666667, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2194 ) ;
			_cs.Add( 3529, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.3333333333333, 36.6666666666667, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2194 ) ;
			_cs.Add( 3530, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.1666666666667, 36.6666666666667, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2195 ) ;
			_cs.Add( 3531, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.1666666666667, 36.6666666666667, 699999.99998984, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2195 ) ;
			_cs.Add( 3532, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 100000d, 250000d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 3533, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 99999.9998983998, 249999.9998984,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 3534, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 900000d, 250000d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 3535, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 900000, 249999.9998984,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 3536, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 41.5, 1500000d, 1000000d,
			                           43.2666666666667, 42.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2198 ) ;
			_cs.Add( 3537, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 41.5, 1500000, 999999.99998984,
			                           43.2666666666667, 42.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2198 ) ;
			_cs.Add( 3538, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 40d, 500000d, 0d,
			                           41.7833333333333, 40.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2199 ) ;
			_cs.Add( 3539, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 40d, 500000.00001016, 0d,
			                           41.7833333333333, 40.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2199 ) ;
			_cs.Add( 3540, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 38.3333333333333, 400000d, 0d,
			                           39.7833333333333, 38.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2200 ) ;
			_cs.Add( 3541, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 38.3333333333333, 399999.99998984, 0d,
			                           39.7833333333333, 38.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2200 ) ;
			_cs.Add( 3542, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 36.6666666666667, 400000d, 400000d,
			                           38.5666666666667, 37.2666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2201 ) ;
			_cs.Add( 3543, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 36.6666666666667, 399999.99998984, 399999.99998984,
			                           38.5666666666667, 37.2666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2201 ) ;
			_cs.Add( 3544, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 500000d, 0d,
			                           37.9666666666667, 38.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
			_cs.Add( 3545, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 500000.0001016, 0d,
			                           37.9666666666667, 38.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
			_cs.Add( 3546, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 1500000d, 1000000d,
			                           37.0833333333333, 38.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1386 ) ;
			_cs.Add( 3547, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 1500000, 999999.9998984,
			                           37.0833333333333, 38.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1386 ) ;
			_cs.Add( 3548, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 500000d, 500000d,
			                           37.9333333333333, 36.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2203 ) ;
			_cs.Add( 3549, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 500000.0001016, 500000.0001016,
			                           37.9333333333333, 36.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2203 ) ;
			_cs.Add( 3550, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92.5, 30.5, 1000000d, 0d,
			                           32.6666666666667, 31.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2204 ) ;
			_cs.Add( 3551, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92.5, 30.5, 999999.99998984, 0d,
			                           32.6666666666667, 31.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2204 ) ;
			_cs.Add( 3552, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 28.5, 1000000d, 0d,
			                           30.7, 29.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2529 ) ;
			_cs.Add( 3553, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 28.5, 999999.99998984, 0d,
			                           30.7, 29.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2529 ) ;
			_cs.Add( 3554, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69.125, 43.5, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2959 ) ;
			_cs.Add( 3555, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.875, 43.8333333333333, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2960 ) ;
			_cs.Add( 3556, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.375, 42.8333333333333, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2958 ) ;
			_cs.Add( 3557, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.5, 43.6666666666667, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2206 ) ;
			_cs.Add( 3558, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.1666666666667, 42.8333333333333, 900000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2207 ) ;
			_cs.Add( 3559, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77d, 37.6666666666667, 400000d, 0d,
			                           39.45, 38.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1389 ) ;
			_cs.Add( 3560, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000.00001016, 999999.99998984,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 3561, "", 4135, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -155.5, 18.8333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1546 ) ;
			_cs.Add( 3562, "", 4135, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -156.666666666667, 20.3333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1547 ) ;
			_cs.Add( 3563, "", 4135, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 21.1666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1548 ) ;
			_cs.Add( 3564, "", 4135, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -159.5, 21.8333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1549 ) ;
			_cs.Add( 3565, "", 4135, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -160.166666666667, 21.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1550 ) ;
			_cs.Add( 3566, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000.00001016, 2000000.00001016,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 3567, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000.00001016, 3000000,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 3568, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000.00001016, 999999.99998984,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 3569, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000.00001016, 2000000.00001016,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 3570, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000.00001016, 3000000,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 3571, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Azimuthal_Equal_Area,
			         projectionParams( 180d, 90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3480 ) ;
			_cs.Add( 3572, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Azimuthal_Equal_Area,
			         projectionParams( -150d, 90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3480 ) ;
			_cs.Add( 3573, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Azimuthal_Equal_Area,
			         projectionParams( -100d, 90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3480 ) ;
			_cs.Add( 3574, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Azimuthal_Equal_Area,
			         projectionParams( -40d, 90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3480 ) ;
			_cs.Add( 3575, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Azimuthal_Equal_Area,
			         projectionParams( 10d, 90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3480 ) ;
			_cs.Add( 3576, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Azimuthal_Equal_Area,
			         projectionParams( 90d, 90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3480 ) ;
			_cs.Add( 3577, "", 4283, 9001, 9822,
			         projectionParams( 132d, 0d, 0d, 0d,
			                           -18d, -36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2575 ) ;
			_cs.Add( 3578, "", 4269, 9001, 9822,
			         projectionParams( -132.5, 59d, 500000d, 500000d,
			                           61.6666666666667, 68d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2417 ) ;
			_cs.Add( 3579, "", 4617, 9001, 9822,
			         projectionParams( -132.5, 59d, 500000d, 500000d,
			                           61.6666666666667, 68d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2417 ) ;
			_cs.Add( 3580, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -112d, 0d, 0d, 0d,
			                           62d, 70d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3481 ) ;
			_cs.Add( 3581, "", 4617, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -112d, 0d, 0d, 0d,
			                           62d, 70d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3481 ) ;
			_cs.Add( 3582, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77d, 37.6666666666667, 399999.9998984, 0d,
			                           39.45, 38.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1389 ) ;
			_cs.Add( 3583, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70.5, 41d, 500000d, 0d,
			                           41.4833333333333, 41.2833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2208 ) ;
			_cs.Add( 3584, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70.5, 41d, 500000.0001016, 0d,
			                           41.4833333333333, 41.2833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2208 ) ;
			_cs.Add( 3585, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -71.5, 41d, 200000d, 750000d,
			                           42.6833333333333, 41.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2209 ) ;
			_cs.Add( 3586, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -71.5, 41d, 200000.0001016, 750000,
			                           42.6833333333333, 41.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2209 ) ;
			_cs.Add( 3587, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 43.3166666666667, 6000000d, 0d,
			                           45.7, 44.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1724 ) ;
			_cs.Add( 3588, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 43.3166666666667, 5999999.999976, 0d,
			                           45.7, 44.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1724 ) ;
			_cs.Add( 3589, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -87d, 44.7833333333333, 8000000d, 0d,
			                           47.0833333333333, 45.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1723 ) ;
			_cs.Add( 3590, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -87d, 44.7833333333333, 7999999.999968, 0d,
			                           47.0833333333333, 45.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1723 ) ;
			_cs.Add( 3591, "", 4759, 9001, 9812,
			         projectionParams( 0d, 0d, 2546731.496, -4354009.816,
			                           0d, 0d, 0d, 0, 0.9996,
			                           -86d, 45.3091666666667, 337.25556, 0d, 0d, 0d, 0d, 0d, 0d, 337.25556 ),
			         false, 1391 ) ;
			_cs.Add( 3592, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 41.5, 4000000d, 0d,
			                           43.6666666666667, 42.1, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1725 ) ;
			_cs.Add( 3593, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 41.5, 3999999.999984, 0d,
			                           43.6666666666667, 42.1, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1725 ) ;
			_cs.Add( 3594, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94.25, 45d, 800000d, 100000d,
			                           47.05, 45.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2213 ) ;
		}

		private static void addProjectedSystems3595To3694( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 3595, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.1, 46.5, 800000d, 100000d,
			                           48.6333333333333, 47.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2214 ) ;
			_cs.Add( 3596, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94d, 43d, 800000d, 100000d,
			                           45.2166666666667, 43.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2215 ) ;
			_cs.Add( 3597, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.8333333333333, 29.5, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2216 ) ;
			_cs.Add( 3598, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.8333333333333, 29.5, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2216 ) ;
			_cs.Add( 3599, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.3333333333333, 29.5, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2217 ) ;
			_cs.Add( 3600, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.3333333333333, 29.5, 699999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2217 ) ;
			_cs.Add( 3601, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -92.5, 35.8333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2218 ) ;
			_cs.Add( 3602, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.5, 35.8333333333333, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2219 ) ;
			_cs.Add( 3603, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -94.5, 36.1666666666667, 850000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2220 ) ;
			_cs.Add( 3604, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 44.25, 600000d, 0d,
			                           49d, 45d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1395 ) ;
			_cs.Add( 3605, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 44.25, 599999.9999976, 0d,
			                           49d, 45d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1395 ) ;
			_cs.Add( 3606, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 39.8333333333333, 500000d, 0d,
			                           43d, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1396 ) ;
			_cs.Add( 3607, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -116.666666666667, 34.75, 500000d, 6000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2223 ) ;
			_cs.Add( 3608, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -116.666666666667, 34.75, 500000.00001016, 6000000,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2223 ) ;
			_cs.Add( 3609, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.583333333333, 34.75, 200000d, 8000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2224 ) ;
			_cs.Add( 3610, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.583333333333, 34.75, 200000.00001016, 8000000.00001016,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2224 ) ;
			_cs.Add( 3611, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -118.583333333333, 34.75, 800000d, 4000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2225 ) ;
			_cs.Add( 3612, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -118.583333333333, 34.75, 800000.00001016, 3999999.99998984,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2225 ) ;
			_cs.Add( 3613, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.6666666666667, 42.5, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1398 ) ;
			_cs.Add( 3614, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.6666666666667, 42.5, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1398 ) ;
			_cs.Add( 3615, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1399 ) ;
			_cs.Add( 3616, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1399 ) ;
			_cs.Add( 3617, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -106.25, 31d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2231 ) ;
			_cs.Add( 3618, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -106.25, 31d, 500000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2231 ) ;
			_cs.Add( 3619, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -104.333333333333, 31d, 165000d, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2228 ) ;
			_cs.Add( 3620, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -104.333333333333, 31d, 165000, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2228 ) ;
			_cs.Add( 3621, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.833333333333, 31d, 830000d, 0d,
			                           0d, 0d, 0d, 0, 0.999916667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2232 ) ;
			_cs.Add( 3622, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.833333333333, 31d, 830000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.999916667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2232 ) ;
			_cs.Add( 3623, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5833333333333, 40d, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2233 ) ;
			_cs.Add( 3624, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5833333333333, 40d, 249999.9998984, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2233 ) ;
			_cs.Add( 3625, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2234 ) ;
			_cs.Add( 3626, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2234 ) ;
			_cs.Add( 3627, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.1666666666667, 300000d, 0d,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
			_cs.Add( 3628, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.1666666666667, 300000, 0d,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
			_cs.Add( 3629, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -78.5833333333333, 40d, 350000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2236 ) ;
			_cs.Add( 3630, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -78.5833333333333, 40d, 350000.0001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2236 ) ;
			_cs.Add( 3631, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.22, 0d,
			                           36.1666666666667, 34.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 3632, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.219202438, 0d,
			                           36.1666666666667, 34.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 3633, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 47d, 600000d, 0d,
			                           48.7333333333333, 47.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2237 ) ;
			_cs.Add( 3634, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 47d, 599999.9999976, 0d,
			                           48.7333333333333, 47.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2237 ) ;
			_cs.Add( 3635, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 45.6666666666667, 600000d, 0d,
			                           47.4833333333333, 46.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2238 ) ;
			_cs.Add( 3636, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 45.6666666666667, 599999.9999976, 0d,
			                           47.4833333333333, 46.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2238 ) ;
			_cs.Add( 3637, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 39.6666666666667, 600000d, 0d,
			                           41.7, 40.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2239 ) ;
			_cs.Add( 3638, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 38d, 600000d, 0d,
			                           40.0333333333333, 38.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2240 ) ;
			_cs.Add( 3639, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 35d, 600000d, 0d,
			                           36.7666666666667, 35.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2241 ) ;
			_cs.Add( 3640, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 35d, 600000, 0d,
			                           36.7666666666667, 35.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2241 ) ;
			_cs.Add( 3641, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 33.3333333333333, 600000d, 0d,
			                           35.2333333333333, 33.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2242 ) ;
			_cs.Add( 3642, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 33.3333333333333, 600000, 0d,
			                           35.2333333333333, 33.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2242 ) ;
			_cs.Add( 3643, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.75, 400000d, 0d,
			                           43d, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1406 ) ;
			_cs.Add( 3644, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.75, 399999.9999984, 0d,
			                           43d, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1406 ) ;
			_cs.Add( 3645, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 43.6666666666667, 2500000d, 0d,
			                           46d, 44.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2243 ) ;
			_cs.Add( 3646, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 43.6666666666667, 2500000.0001424, 0d,
			                           46d, 44.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2243 ) ;
			_cs.Add( 3647, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.6666666666667, 1500000d, 0d,
			                           44d, 42.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2244 ) ;
			_cs.Add( 3648, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.6666666666667, 1500000.0001464, 0d,
			                           44d, 42.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2244 ) ;
			_cs.Add( 3649, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 40.1666666666667, 600000d, 0d,
			                           41.95, 40.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2245 ) ;
			_cs.Add( 3650, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 40.1666666666667, 600000, 0d,
			                           41.95, 40.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2245 ) ;
			_cs.Add( 3651, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 600000d, 0d,
			                           40.9666666666667, 39.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 3652, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 600000, 0d,
			                           40.9666666666667, 39.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 3653, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.5, 41.0833333333333, 100000d, 0d,
			                           0d, 0d, 0d, 0, 0.99999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1408 ) ;
			_cs.Add( 3654, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.5, 41.0833333333333, 99999.99998984, 0d,
			                           0d, 0d, 0d, 0, 0.99999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1408 ) ;
			_cs.Add( 3655, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 31.8333333333333, 609600d, 0d,
			                           34.8333333333333, 32.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1409 ) ;
			_cs.Add( 3656, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 31.8333333333333, 609600d, 0d,
			                           34.8333333333333, 32.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1409 ) ;
			_cs.Add( 3657, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 43.8333333333333, 600000d, 0d,
			                           45.6833333333333, 44.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 3658, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 43.8333333333333, 600000, 0d,
			                           45.6833333333333, 44.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 3659, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 600000d, 0d,
			                           44.4, 42.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2250 ) ;
			_cs.Add( 3660, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 600000, 0d,
			                           44.4, 42.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2250 ) ;
			_cs.Add( 3661, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.3333333333333, 600000d, 0d,
			                           36.4166666666667, 35.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 3662, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.3333333333333, 600000, 0d,
			                           36.4166666666667, 35.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 3663, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 29.6666666666667, 700000d, 3000000d,
			                           31.8833333333333, 30.1166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2252 ) ;
			_cs.Add( 3664, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 29.6666666666667, 699999.9998984, 3000000,
			                           31.8833333333333, 30.1166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2252 ) ;
			_cs.Add( 3665, "", 4759, 9001, 9822,
			         projectionParams( -100d, 18d, 1500000d, 6000000d,
			                           27.5, 35d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3666, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 18d, 1500000d, 5000000d,
			                           27.5, 35d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1412 ) ;
			_cs.Add( 3667, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -101.5, 34d, 200000d, 1000000d,
			                           36.1833333333333, 34.65, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2253 ) ;
			_cs.Add( 3668, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -101.5, 34d, 200000.0001016, 999999.9998984,
			                           36.1833333333333, 34.65, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2253 ) ;
			_cs.Add( 3669, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 31.6666666666667, 600000d, 2000000d,
			                           33.9666666666667, 32.1333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2254 ) ;
			_cs.Add( 3670, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 31.6666666666667, 600000, 2000000.0001016,
			                           33.9666666666667, 32.1333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2254 ) ;
			_cs.Add( 3671, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 25.6666666666667, 300000d, 5000000d,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2528 ) ;
			_cs.Add( 3672, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 25.6666666666667, 300000, 5000000.0001016,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2528 ) ;
			_cs.Add( 3673, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -99d, 27.8333333333333, 600000d, 4000000d,
			                           30.2833333333333, 28.3833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2527 ) ;
			_cs.Add( 3674, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -99d, 27.8333333333333, 600000, 3999999.9998984,
			                           30.2833333333333, 28.3833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2527 ) ;
			_cs.Add( 3675, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000d, 2000000d,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 3676, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000.0001504, 1999999.999992,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 3677, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000.00001016, 2000000.00001016,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 3678, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000d, 1000000d,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 3679, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000.0001504, 999999.999996,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 3680, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000.00001016, 999999.99998984,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 3681, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000d, 3000000d,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 3682, "", 4759, 9002, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000.0001504, 2999999.999988,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 3683, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000.00001016, 3000000,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 3684, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -72.5, 42.5, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999964286,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1414 ) ;
			_cs.Add( 3685, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 37.6666666666667, 3500000d, 2000000d,
			                           39.2, 38.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2260 ) ;
			_cs.Add( 3686, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 37.6666666666667, 3500000.0001016, 2000000.0001016,
			                           39.2, 38.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2260 ) ;
			_cs.Add( 3687, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 36.3333333333333, 3500000d, 1000000d,
			                           37.9666666666667, 36.7666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2261 ) ;
			_cs.Add( 3688, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 36.3333333333333, 3500000.0001016, 999999.9998984,
			                           37.9666666666667, 36.7666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2261 ) ;
			_cs.Add( 3689, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.833333333333, 47d, 500000d, 0d,
			                           48.7333333333333, 47.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2273 ) ;
			_cs.Add( 3690, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.833333333333, 47d, 500000.0001016, 0d,
			                           48.7333333333333, 47.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2273 ) ;
			_cs.Add( 3691, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 45.3333333333333, 500000d, 0d,
			                           47.3333333333333, 45.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2274 ) ;
			_cs.Add( 3692, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 45.3333333333333, 500000.0001016, 0d,
			                           47.3333333333333, 45.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2274 ) ;
			_cs.Add( 3693, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 38.5, 600000d, 0d,
			                           40.25, 39d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2264 ) ;
			_cs.Add( 3694, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 37d, 600000d, 0d,
			                           38.8833333333333, 37.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2265 ) ;
		}

		private static void addProjectedSystems3695To3832( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 3695, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 43.8333333333333, 600000d, 0d,
			                           45.5, 44.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2266 ) ;
			_cs.Add( 3696, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 43.8333333333333, 600000, 0d,
			                           45.5, 44.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2266 ) ;
			_cs.Add( 3697, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 45.1666666666667, 600000d, 0d,
			                           46.7666666666667, 45.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2267 ) ;
			_cs.Add( 3698, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 45.1666666666667, 600000, 0d,
			                           46.7666666666667, 45.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2267 ) ;
			_cs.Add( 3699, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 42d, 600000d, 0d,
			                           44.0666666666667, 42.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2268 ) ;
			_cs.Add( 3700, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 42d, 600000, 0d,
			                           44.0666666666667, 42.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2268 ) ;
			_cs.Add( 3701, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90d, 0d, 520000d, -4480000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1418 ) ;
			_cs.Add( 3702, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105.166666666667, 40.5, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2269 ) ;
			_cs.Add( 3703, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.333333333333, 40.5, 400000d, 100000d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2270 ) ;
			_cs.Add( 3704, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -108.75, 40.5, 600000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2272 ) ;
			_cs.Add( 3705, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.083333333333, 40.5, 800000d, 100000d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2271 ) ;
			_cs.Add( 3706, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3372 ) ;
			_cs.Add( 3707, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3373 ) ;
			_cs.Add( 3708, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3374 ) ;
			_cs.Add( 3709, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3375 ) ;
			_cs.Add( 3710, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2133 ) ;
			_cs.Add( 3711, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2134 ) ;
			_cs.Add( 3712, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2135 ) ;
			_cs.Add( 3713, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2136 ) ;
			_cs.Add( 3714, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3494 ) ;
			_cs.Add( 3715, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3495 ) ;
			_cs.Add( 3716, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3496 ) ;
			_cs.Add( 3717, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3497 ) ;
			_cs.Add( 3718, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3498 ) ;
			_cs.Add( 3719, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3499 ) ;
			_cs.Add( 3720, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3500 ) ;
			_cs.Add( 3721, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3501 ) ;
			_cs.Add( 3722, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3502 ) ;
			_cs.Add( 3723, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3503 ) ;
			_cs.Add( 3724, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3504 ) ;
			_cs.Add( 3725, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3505 ) ;
			_cs.Add( 3726, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3506 ) ;
			_cs.Add( 3728, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 39.6666666666667, 600000, 0d,
			                           41.7, 40.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2239 ) ;
			_cs.Add( 3729, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 38d, 600000, 0d,
			                           40.0333333333333, 38.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2240 ) ;
			_cs.Add( 3730, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -105.166666666667, 40.5, 200000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2269 ) ;
			_cs.Add( 3731, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.333333333333, 40.5, 399999.99998984, 99999.99998984,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2270 ) ;
			_cs.Add( 3732, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -108.75, 40.5, 600000, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2272 ) ;
			_cs.Add( 3733, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.083333333333, 40.5, 800000.00001016, 99999.99998984,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2271 ) ;
			_cs.Add( 3734, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 39.6666666666667, 600000, 0d,
			                           41.7, 40.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2239 ) ;
			_cs.Add( 3735, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 38d, 600000, 0d,
			                           40.0333333333333, 38.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2240 ) ;
			_cs.Add( 3736, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -105.166666666667, 40.5, 200000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2269 ) ;
			_cs.Add( 3737, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.333333333333, 40.5, 399999.99998984, 99999.99998984,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2270 ) ;
			_cs.Add( 3738, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -108.75, 40.5, 600000, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2272 ) ;
			_cs.Add( 3739, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.083333333333, 40.5, 800000.00001016, 99999.99998984,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2271 ) ;
			_cs.Add( 3740, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3857 ) ;
			_cs.Add( 3741, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3852 ) ;
			_cs.Add( 3742, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3499 ) ;
			_cs.Add( 3743, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3500 ) ;
			_cs.Add( 3744, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3860 ) ;
			_cs.Add( 3745, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3861 ) ;
			_cs.Add( 3746, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3862 ) ;
			_cs.Add( 3747, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3863 ) ;
			_cs.Add( 3748, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3868 ) ;
			_cs.Add( 3749, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3871 ) ;
			_cs.Add( 3750, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3488 ) ;
			_cs.Add( 3751, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3491 ) ;
			_cs.Add( 3753, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 39.6666666666667, 600000, 0d,
			                           41.7, 40.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2239 ) ;
			_cs.Add( 3754, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 38d, 600000, 0d,
			                           40.0333333333333, 38.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2240 ) ;
			_cs.Add( 3755, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -105.166666666667, 40.5, 200000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2269 ) ;
			_cs.Add( 3756, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.333333333333, 40.5, 399999.99998984, 99999.99998984,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2270 ) ;
			_cs.Add( 3757, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -108.75, 40.5, 600000, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2272 ) ;
			_cs.Add( 3758, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.083333333333, 40.5, 800000.00001016, 99999.99998984,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2271 ) ;
			_cs.Add( 3759, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 21.1666666666667, 500000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1548 ) ;
			_cs.Add( 3760, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 21.1666666666667, 500000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1548 ) ;
			_cs.Add( 3761, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2152 ) ;
			_cs.Add( 3762, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -37d, -55d, 0d, 0d,
			                           -54d, -54.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3529 ) ;
			_cs.Add( 3763, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -8.13310833333333, 39.6682583333333, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1294 ) ;
			_cs.Add( 3764, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -176.5, -44d, 400000d, 800000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2889 ) ;
			_cs.Add( 3770, "", 4762, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -64.75, 32d, 550000d, 100000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1047 ) ;
			_cs.Add( 3771, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3543 ) ;
			_cs.Add( 3772, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3542 ) ;
			_cs.Add( 3773, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3541 ) ;
			_cs.Add( 3775, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3543 ) ;
			_cs.Add( 3776, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3542 ) ;
			_cs.Add( 3777, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3541 ) ;
			_cs.Add( 3779, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3543 ) ;
			_cs.Add( 3780, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3542 ) ;
			_cs.Add( 3781, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3541 ) ;
			_cs.Add( 3785, "", 4055, 9001, 9841,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3544 ) ;
			_cs.Add( 3788, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 166d, 0d, 3500000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3554 ) ;
			_cs.Add( 3789, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 169d, 0d, 3500000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3555 ) ;
			_cs.Add( 3790, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 179d, 0d, 3500000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3556 ) ;
			_cs.Add( 3791, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -178d, 0d, 3500000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3557 ) ;
			_cs.Add( 3793, "", 4167, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -176.5, 0d, 3500000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2889 ) ;
			_cs.Add( 3797, "", 4267, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70d, 44d, 800000d, 0d,
			                           50d, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1368 ) ;
			_cs.Add( 3798, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70d, 44d, 800000d, 0d,
			                           50d, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1368 ) ;
			_cs.Add( 3799, "", 4617, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70d, 44d, 800000d, 0d,
			                           50d, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1368 ) ;
			_cs.Add( 3800, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -120d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3540 ) ;
			_cs.Add( 3801, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -120d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3540 ) ;
			_cs.Add( 3802, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -120d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3540 ) ;
			_cs.Add( 3812, "", 4258, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 4.35921583333333, 50.797815, 649328d, 665262d,
			                           49.8333333333333, 51.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1347 ) ;
			_cs.Add( 3814, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -89.75, 32.5, 500000d, 1300000d,
			                           0d, 0d, 0d, 0, 0.9998335,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1393 ) ;
			_cs.Add( 3815, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -89.75, 32.5, 500000d, 1300000d,
			                           0d, 0d, 0d, 0, 0.9998335,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1393 ) ;
			_cs.Add( 3816, "", 4759, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -89.75, 32.5, 500000d, 1300000d,
			                           0d, 0d, 0d, 0, 0.9998335,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1393 ) ;
			_cs.Add( 3825, "", 3824, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 119d, 0d, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3563 ) ;
			_cs.Add( 3826, "", 3824, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 121d, 0d, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3562 ) ;
			_cs.Add( 3827, "", 3821, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 119d, 0d, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3591 ) ;
			_cs.Add( 3828, "", 3821, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 121d, 0d, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3982 ) ;
			_cs.Add( 3829, "", 4236, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3315 ) ;
			_cs.Add( 3832, "", GIS_EPSG_WGS84, 9001, CSPROJ_Mercator_1SP,
			         projectionParams( 150d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3172 ) ;
		}

		private static void addProjectedSystems3833To4456( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 3833, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3575 ) ;
			_cs.Add( 3834, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3575 ) ;
			_cs.Add( 3835, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3576 ) ;
			_cs.Add( 3836, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3578 ) ;
			_cs.Add( 3837, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1512 ) ;
			_cs.Add( 3838, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1513 ) ;
			_cs.Add( 3839, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3587 ) ;
			_cs.Add( 3840, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3588 ) ;
			_cs.Add( 3841, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3582 ) ;
			_cs.Add( 3844, "", 4179, 9001, 9809,
			         projectionParams( 25d, 46d, 500000d, 500000d,
			                           0d, 0d, 0d, 0, 0.99975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1197 ) ;
			_cs.Add( 3851, "", 4167, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 173d, -41d, 3000000d, 7000000d,
			                           -37.5, -44.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3593 ) ;
			_cs.Add( 3854, "", 4619, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18.05787, 0d, 100182.7406, -6500620.1207,
			                           0d, 0d, 0d, 0, 0.99999506,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3608 ) ;
			_cs.Add( 3857, "", GIS_EPSG_WGS84, 9001, 1024,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3544 ) ;
			_cs.Add( 3873, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 19d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3595 ) ;
			_cs.Add( 3874, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 20d, 0d, 20500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3596 ) ;
			_cs.Add( 3875, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 21500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3597 ) ;
			_cs.Add( 3876, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 22d, 0d, 22500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3598 ) ;
			_cs.Add( 3877, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 23d, 0d, 23500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3599 ) ;
			_cs.Add( 3878, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 24500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3600 ) ;
			_cs.Add( 3879, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 25d, 0d, 25500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3601 ) ;
			_cs.Add( 3880, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 26d, 0d, 26500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3602 ) ;
			_cs.Add( 3881, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 27500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3603 ) ;
			_cs.Add( 3882, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 28d, 0d, 28500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3604 ) ;
			_cs.Add( 3883, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 29d, 0d, 29500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3605 ) ;
			_cs.Add( 3884, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 30500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3606 ) ;
			_cs.Add( 3885, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 31d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3607 ) ;
			_cs.Add( 3893, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 46.5, 29.0262683333333, 800000d, 0d,
			                           0d, 0d, 0d, 0, 0.9994,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3625 ) ;
			_cs.Add( 3907, "", 3906, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1709 ) ;
			_cs.Add( 3908, "", 3906, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1710 ) ;
			_cs.Add( 3909, "", 3906, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1711 ) ;
			_cs.Add( 3910, "", 3906, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1712 ) ;
			_cs.Add( 3942, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 42d, 1700000d, 1200000d,
			                           41.25, 42.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3545 ) ;
			_cs.Add( 3943, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 43d, 1700000d, 2200000d,
			                           42.25, 43.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3546 ) ;
			_cs.Add( 3944, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 44d, 1700000d, 3200000d,
			                           43.25, 44.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3547 ) ;
			_cs.Add( 3945, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 45d, 1700000d, 4200000d,
			                           44.25, 45.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3548 ) ;
			_cs.Add( 3946, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 46d, 1700000d, 5200000d,
			                           45.25, 46.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3549 ) ;
			_cs.Add( 3947, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 47d, 1700000d, 6200000d,
			                           46.25, 47.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3550 ) ;
			_cs.Add( 3948, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 48d, 1700000d, 7200000d,
			                           47.25, 48.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3551 ) ;
			_cs.Add( 3949, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 49d, 1700000d, 8200000d,
			                           48.25, 49.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3552 ) ;
			_cs.Add( 3950, "", 4171, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 3d, 50d, 1700000d, 9200000d,
			                           49.25, 50.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3553 ) ;
			_cs.Add( 3968, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 36d, 0d, 0d,
			                           37d, 39.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1415 ) ;
			_cs.Add( 3969, "", 4152, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 36d, 0d, 0d,
			                           37d, 39.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1415 ) ;
			_cs.Add( 3970, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 36d, 0d, 0d,
			                           37d, 39.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1415 ) ;
			_cs.Add( 3973, "", GIS_EPSG_WGS84, 9001, 1027,
			         projectionParams( 0d, 90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3475 ) ;
			_cs.Add( 3974, "", GIS_EPSG_WGS84, 9001, 1027,
			         projectionParams( 0d, -90d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3474 ) ;
			_cs.Add( 3976, "", GIS_EPSG_WGS84, 9001, 9829,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           -70d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1997 ) ;
			_cs.Add( 3978, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -95d, 49d, 0d, 0d,
			                           49d, 77d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1061 ) ;
			_cs.Add( 3979, "", 4617, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -95d, 49d, 0d, 0d,
			                           49d, 77d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1061 ) ;
			_cs.Add( 3991, "", 4139, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -66.4333333333333, 17.8333333333333, 152400.30480061, 0d,
			                           18.4333333333333, 18.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3294 ) ;
			_cs.Add( 3992, "", 4139, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -66.4333333333333, 17.8333333333333, 152400.30480061, 30480.0609601219,
			                           18.4333333333333, 18.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3330 ) ;
			_cs.Add( 3994, "", GIS_EPSG_WGS84, 9001, 9805,
			         projectionParams( 100d, 0d, 0d, 0d,
			                           -41d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3508 ) ;
			_cs.Add( 3995, "", GIS_EPSG_WGS84, 9001, 9829,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           71d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1996 ) ;
			_cs.Add( 3996, "", GIS_EPSG_WGS84, 9001, 9829,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           75d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1996 ) ;
			_cs.Add( 3997, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 55.3333333333333, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3531 ) ;
			_cs.Add( 4037, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3615 ) ;
			_cs.Add( 4038, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3616 ) ;
			_cs.Add( 4093, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 200000d, -5000000d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3631 ) ;
			_cs.Add( 4094, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 10d, 0d, 400000d, -5000000d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3632 ) ;
			_cs.Add( 4095, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 11.75, 0d, 600000d, -5000000d,
			                           0d, 0d, 0d, 0, 0.99998,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2532 ) ;
			_cs.Add( 4096, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 800000d, -5000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2533 ) ;
			_cs.Add( 4217, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3372 ) ;
			_cs.Add( 4399, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3372 ) ;
			_cs.Add( 4400, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3373 ) ;
			_cs.Add( 4401, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3374 ) ;
			_cs.Add( 4402, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3375 ) ;
			_cs.Add( 4403, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2133 ) ;
			_cs.Add( 4404, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2134 ) ;
			_cs.Add( 4405, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2135 ) ;
			_cs.Add( 4406, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2136 ) ;
			_cs.Add( 4407, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3494 ) ;
			_cs.Add( 4408, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3495 ) ;
			_cs.Add( 4409, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3496 ) ;
			_cs.Add( 4410, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3497 ) ;
			_cs.Add( 4411, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3498 ) ;
			_cs.Add( 4412, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3499 ) ;
			_cs.Add( 4413, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3500 ) ;
			_cs.Add( 4414, "", 4152, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 144.75, 13.5, 100000d, 200000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3255 ) ;
			_cs.Add( 4417, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3584 ) ;
			_cs.Add( 4418, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3505 ) ;
			_cs.Add( 4419, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3506 ) ;
			_cs.Add( 4420, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3373 ) ;
			_cs.Add( 4421, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3374 ) ;
			_cs.Add( 4422, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3375 ) ;
			_cs.Add( 4423, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2133 ) ;
			_cs.Add( 4424, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2134 ) ;
			_cs.Add( 4425, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2135 ) ;
			_cs.Add( 4426, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2136 ) ;
			_cs.Add( 4427, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3494 ) ;
			_cs.Add( 4428, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3495 ) ;
			_cs.Add( 4429, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3496 ) ;
			_cs.Add( 4430, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3497 ) ;
			_cs.Add( 4431, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3498 ) ;
			_cs.Add( 4432, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3499 ) ;
			_cs.Add( 4433, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3500 ) ;
			_cs.Add( 4434, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3586 ) ;
			_cs.Add( 4437, "", 4759, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -66.4333333333333, 17.8333333333333, 200000d, 200000d,
			                           18.4333333333333, 18.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3634 ) ;
			_cs.Add( 4438, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3505 ) ;
			_cs.Add( 4439, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3506 ) ;
			_cs.Add( 4455, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 609601.219202438, 0d,
			                           40.9666666666667, 39.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 4456, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.5, 609601.219202438, 30480.0609601219,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
		}

		private static void addProjectedSystems4457To4540( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 4457, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 43.8333333333333, 600000, 0d,
			                           45.6833333333333, 44.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 4462, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 132d, -27d, 0d, 0d,
			                           -18d, -36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2575 ) ;
			_cs.Add( 4467, "", 4463, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1220 ) ;
			_cs.Add( 4471, "", 4470, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1159 ) ;
			_cs.Add( 4484, "", 4483, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3423 ) ;
			_cs.Add( 4485, "", 4483, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3424 ) ;
			_cs.Add( 4486, "", 4483, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3425 ) ;
			_cs.Add( 4487, "", 4483, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3426 ) ;
			_cs.Add( 4488, "", 4483, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3633 ) ;
			_cs.Add( 4489, "", 4483, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3635 ) ;
			_cs.Add( 4491, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1587 ) ;
			_cs.Add( 4492, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1588 ) ;
			_cs.Add( 4493, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1589 ) ;
			_cs.Add( 4494, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 16500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1590 ) ;
			_cs.Add( 4495, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 17500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1591 ) ;
			_cs.Add( 4496, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 18500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3944 ) ;
			_cs.Add( 4497, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3945 ) ;
			_cs.Add( 4498, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 20500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3946 ) ;
			_cs.Add( 4499, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 21500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3947 ) ;
			_cs.Add( 4500, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 22500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3948 ) ;
			_cs.Add( 4501, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 23500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1597 ) ;
			_cs.Add( 4502, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1587 ) ;
			_cs.Add( 4503, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1588 ) ;
			_cs.Add( 4504, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1589 ) ;
			_cs.Add( 4505, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1590 ) ;
			_cs.Add( 4506, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1591 ) ;
			_cs.Add( 4507, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3944 ) ;
			_cs.Add( 4508, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3945 ) ;
			_cs.Add( 4509, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3946 ) ;
			_cs.Add( 4510, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3947 ) ;
			_cs.Add( 4511, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3948 ) ;
			_cs.Add( 4512, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1597 ) ;
			_cs.Add( 4513, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 25500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2711 ) ;
			_cs.Add( 4514, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 78d, 0d, 26500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2712 ) ;
			_cs.Add( 4515, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 27500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2713 ) ;
			_cs.Add( 4516, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 84d, 0d, 28500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2714 ) ;
			_cs.Add( 4517, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 29500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2715 ) ;
			_cs.Add( 4518, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 90d, 0d, 30500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2716 ) ;
			_cs.Add( 4519, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2717 ) ;
			_cs.Add( 4520, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 96d, 0d, 32500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2718 ) ;
			_cs.Add( 4521, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 33500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2719 ) ;
			_cs.Add( 4522, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 102d, 0d, 34500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2720 ) ;
			_cs.Add( 4523, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 35500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2721 ) ;
			_cs.Add( 4524, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 108d, 0d, 36500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2722 ) ;
			_cs.Add( 4525, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 37500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2723 ) ;
			_cs.Add( 4526, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 114d, 0d, 38500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2724 ) ;
			_cs.Add( 4527, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 39500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2725 ) ;
			_cs.Add( 4528, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 120d, 0d, 40500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2726 ) ;
			_cs.Add( 4529, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 41500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2727 ) ;
			_cs.Add( 4530, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 126d, 0d, 42500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2728 ) ;
			_cs.Add( 4531, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 43500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2729 ) ;
			_cs.Add( 4532, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 132d, 0d, 44500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2730 ) ;
			_cs.Add( 4533, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 45500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2731 ) ;
			_cs.Add( 4534, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2711 ) ;
			_cs.Add( 4535, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 78d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2712 ) ;
			_cs.Add( 4536, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2713 ) ;
			_cs.Add( 4537, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 84d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2714 ) ;
			_cs.Add( 4538, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2715 ) ;
			_cs.Add( 4539, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 90d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2716 ) ;
			_cs.Add( 4540, "", 4490, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2717 ) ;
		}

		private static void addProjectedSystems5048To5570( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 5048, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1095 ) ;
			_cs.Add( 5069, "", 4267, 9001, 9822,
			         projectionParams( -96d, 23d, 0d, 0d,
			                           29.5, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1323 ) ;
			_cs.Add( 5070, "", 4269, 9001, 9822,
			         projectionParams( -96d, 23d, 0d, 0d,
			                           29.5, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1323 ) ;
			_cs.Add( 5071, "", 4152, 9001, 9822,
			         projectionParams( -96d, 23d, 0d, 0d,
			                           29.5, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1323 ) ;
			_cs.Add( 5072, "", 4759, 9001, 9822,
			         projectionParams( -96d, 23d, 0d, 0d,
			                           29.5, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1323 ) ;
			_cs.Add( 5105, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 5.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3636 ) ;
			_cs.Add( 5106, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 6.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3639 ) ;
			_cs.Add( 5107, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 7.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3647 ) ;
			_cs.Add( 5108, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 8.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3648 ) ;
			_cs.Add( 5109, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3649 ) ;
			_cs.Add( 5110, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 10.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3650 ) ;
			_cs.Add( 5111, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 11.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3651 ) ;
			_cs.Add( 5112, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3653 ) ;
			_cs.Add( 5113, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 13.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3654 ) ;
			_cs.Add( 5114, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 14.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3655 ) ;
			_cs.Add( 5115, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3656 ) ;
			_cs.Add( 5116, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 16.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3657 ) ;
			_cs.Add( 5117, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 17.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3658 ) ;
			_cs.Add( 5118, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3660 ) ;
			_cs.Add( 5119, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 19.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3661 ) ;
			_cs.Add( 5120, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 20.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3662 ) ;
			_cs.Add( 5121, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3663 ) ;
			_cs.Add( 5122, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 22.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3665 ) ;
			_cs.Add( 5123, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 23.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3667 ) ;
			_cs.Add( 5124, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3668 ) ;
			_cs.Add( 5125, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 25.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3669 ) ;
			_cs.Add( 5126, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 26.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3671 ) ;
			_cs.Add( 5127, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3672 ) ;
			_cs.Add( 5128, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 28.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3673 ) ;
			_cs.Add( 5129, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 29.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3674 ) ;
			_cs.Add( 5130, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30.5, 58d, 100000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3676 ) ;
			_cs.Add( 5167, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3720 ) ;
			_cs.Add( 5168, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127d, 38d, 200000d, 550000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3721 ) ;
			_cs.Add( 5173, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 125.002890277778, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1498 ) ;
			_cs.Add( 5174, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127.002890277778, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3730 ) ;
			_cs.Add( 5175, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127.002890277778, 38d, 200000d, 550000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3721 ) ;
			_cs.Add( 5176, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129.002890277778, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1496 ) ;
			_cs.Add( 5177, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131.002890277778, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3720 ) ;
			_cs.Add( 5178, "", 4162, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127.5, 38d, 1000000d, 2000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3266 ) ;
			_cs.Add( 5179, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127.5, 38d, 1000000d, 2000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1135 ) ;
			_cs.Add( 5180, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 125d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1498 ) ;
			_cs.Add( 5181, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3730 ) ;
			_cs.Add( 5182, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127d, 38d, 200000d, 550000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3721 ) ;
			_cs.Add( 5183, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1496 ) ;
			_cs.Add( 5184, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131d, 38d, 200000d, 500000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3720 ) ;
			_cs.Add( 5185, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 125d, 38d, 200000d, 600000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1498 ) ;
			_cs.Add( 5186, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127d, 38d, 200000d, 600000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1497 ) ;
			_cs.Add( 5187, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 38d, 200000d, 600000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1496 ) ;
			_cs.Add( 5188, "", 4737, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131d, 38d, 200000d, 600000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3720 ) ;
			_cs.Add( 5221, "", 4818, 9001, CSPROJ_Krovak_North_Oriented,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 78.5, 0, 0.9999,
			                           24.8333333333333, 49.5, 30.2881397527778, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1306 ) ;
			_cs.Add( 5223, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 500000d, 500000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3249 ) ;
			_cs.Add( 5243, "", 4258, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 10.5, 51d, 0d, 0d,
			                           48.6666666666667, 53.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3339 ) ;
			_cs.Add( 5247, "", 5246, 9001, 9812,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.99984,
			                           115d, 4d, 53.31580995, 0d, 0d, 0d, 0d, 0d, 0d, 53.1301023611111 ),
			         false, 1055 ) ;
			_cs.Add( 5269, "", 5252, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1524 ) ;
			_cs.Add( 5270, "", 5252, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1525 ) ;
			_cs.Add( 5271, "", 5252, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 11500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1526 ) ;
			_cs.Add( 5272, "", 5252, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 12500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1527 ) ;
			_cs.Add( 5273, "", 5252, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1528 ) ;
			_cs.Add( 5274, "", 5252, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 42d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1529 ) ;
			_cs.Add( 5275, "", 5252, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1530 ) ;
			_cs.Add( 5316, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -7d, 0d, 200000d, -6000000d,
			                           0d, 0d, 0d, 0, 0.999997,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1093 ) ;
			_cs.Add( 5320, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84d, 0d, 1000000d, 0d,
			                           44.5, 54.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1367 ) ;
			_cs.Add( 5321, "", 4617, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84d, 0d, 1000000d, 0d,
			                           44.5, 54.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1367 ) ;
			_cs.Add( 5325, "", 5324, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -19d, 65d, 1700000d, 300000d,
			                           64.25, 65.75, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1120 ) ;
			_cs.Add( 5329, "", 4820, 9001, CSPROJ_Mercator_1SP,
			         projectionParams( 110d, 0d, 3900000d, 900000d,
			                           0d, 0d, 0d, 0, 0.997,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1360 ) ;
			_cs.Add( 5343, "", 5340, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -72d, -90d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1608 ) ;
			_cs.Add( 5344, "", 5340, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, -90d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1609 ) ;
			_cs.Add( 5345, "", 5340, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -66d, -90d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1610 ) ;
			_cs.Add( 5346, "", 5340, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, -90d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1611 ) ;
			_cs.Add( 5347, "", 5340, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -60d, -90d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1612 ) ;
			_cs.Add( 5348, "", 5340, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, -90d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1613 ) ;
			_cs.Add( 5349, "", 5340, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -54d, -90d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1614 ) ;
			_cs.Add( 5361, "", 5360, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3811 ) ;
			_cs.Add( 5362, "", 5360, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3829 ) ;
			_cs.Add( 5367, "", 5365, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -84d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3849 ) ;
			_cs.Add( 5382, "", 5381, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3826 ) ;
			_cs.Add( 5383, "", 5381, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3828 ) ;
			_cs.Add( 5463, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3830 ) ;
			_cs.Add( 5469, "", 5467, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -80d, 8.41666666666667, 500000d, 294865.303,
			                           0d, 0d, 0d, 0, 0.99989909,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3290 ) ;
			_cs.Add( 5472, "", 5467, 9037, 9818,
			         projectionParams( -81d, 8.25, 914391.7962, 999404.721715486,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3290 ) ;
			_cs.Add( 5513, "", 4156, 9001, 9819,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 78.5, 0, 0.9999,
			                           24.8333333333333, 49.5, 30.2881397527778, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1306 ) ;
			_cs.Add( 5514, "", 4156, 9001, CSPROJ_Krovak_North_Oriented,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 78.5, 0, 0.9999,
			                           24.8333333333333, 49.5, 30.2881397527778, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1306 ) ;
			_cs.Add( 5518, "", 4672, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -176.5, -44d, 350000d, 650000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2889 ) ;
			_cs.Add( 5519, "", 4673, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -176.5, -44d, 350000d, 650000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2889 ) ;
			_cs.Add( 5523, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 11.5, 0d, 1500000d, 5500000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1100 ) ;
			_cs.Add( 5530, "", 5527, 9001, 9818,
			         projectionParams( -54d, 0d, 5000000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1053 ) ;
			_cs.Add( 5531, "", 5527, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3881 ) ;
			_cs.Add( 5532, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3878 ) ;
			_cs.Add( 5533, "", 5527, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3445 ) ;
			_cs.Add( 5534, "", 5527, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3446 ) ;
			_cs.Add( 5535, "", 5527, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3447 ) ;
			_cs.Add( 5562, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3895 ) ;
			_cs.Add( 5563, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3898 ) ;
			_cs.Add( 5564, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3903 ) ;
			_cs.Add( 5565, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3905 ) ;
			_cs.Add( 5566, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3895 ) ;
			_cs.Add( 5567, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3898 ) ;
			_cs.Add( 5568, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3903 ) ;
			_cs.Add( 5569, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3905 ) ;
			_cs.Add( 5570, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3906 ) ;
		}

		private static void addProjectedSystems5571To20249( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 5571, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3907 ) ;
			_cs.Add( 5572, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3908 ) ;
			_cs.Add( 5573, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3909 ) ;
			_cs.Add( 5574, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 11500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3910 ) ;
			_cs.Add( 5575, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 12500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3912 ) ;
			_cs.Add( 5576, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3913 ) ;
			_cs.Add( 5577, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3906 ) ;
			_cs.Add( 5578, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3907 ) ;
			_cs.Add( 5579, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3908 ) ;
			_cs.Add( 5580, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 30d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3909 ) ;
			_cs.Add( 5581, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3910 ) ;
			_cs.Add( 5582, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3912 ) ;
			_cs.Add( 5583, "", 5561, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3913 ) ;
			_cs.Add( 5631, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3575 ) ;
			_cs.Add( 5646, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -72.5, 42.5, 500000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.999964286,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1414 ) ;
			_cs.Add( 5649, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2860 ) ;
			_cs.Add( 5650, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 33500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2862 ) ;
			_cs.Add( 5651, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2860 ) ;
			_cs.Add( 5652, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 32500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2861 ) ;
			_cs.Add( 5653, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 33500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2862 ) ;
			_cs.Add( 5654, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -72.5, 42.5, 500000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.999964286,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1414 ) ;
			_cs.Add( 5655, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -72.5, 42.5, 500000.00001016, 0d,
			                           0d, 0d, 0d, 0, 0.999964286,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1414 ) ;
			_cs.Add( 5663, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1792 ) ;
			_cs.Add( 5664, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3575 ) ;
			_cs.Add( 5665, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3576 ) ;
			_cs.Add( 5666, "", 4746, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3392 ) ;
			_cs.Add( 5667, "", 4746, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3393 ) ;
			_cs.Add( 5668, "", 4745, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3395 ) ;
			_cs.Add( 5669, "", 4745, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3394 ) ;
			_cs.Add( 5670, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1512 ) ;
			_cs.Add( 5671, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1513 ) ;
			_cs.Add( 5672, "", 4179, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3580 ) ;
			_cs.Add( 5673, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1512 ) ;
			_cs.Add( 5674, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1513 ) ;
			_cs.Add( 5675, "", 4178, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1514 ) ;
			_cs.Add( 5676, "", 4314, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 6d, 0d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1624 ) ;
			_cs.Add( 5677, "", 4314, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1625 ) ;
			_cs.Add( 5678, "", 4314, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1626 ) ;
			_cs.Add( 5679, "", 4314, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1627 ) ;
			_cs.Add( 5680, "", 4314, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3892 ) ;
			_cs.Add( 20004, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1763 ) ;
			_cs.Add( 20005, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1764 ) ;
			_cs.Add( 20006, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1765 ) ;
			_cs.Add( 20007, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1766 ) ;
			_cs.Add( 20008, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1767 ) ;
			_cs.Add( 20009, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1768 ) ;
			_cs.Add( 20010, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1769 ) ;
			_cs.Add( 20011, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 11500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1770 ) ;
			_cs.Add( 20012, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 12500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1771 ) ;
			_cs.Add( 20013, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1772 ) ;
			_cs.Add( 20014, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1773 ) ;
			_cs.Add( 20015, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1774 ) ;
			_cs.Add( 20016, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 16500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1775 ) ;
			_cs.Add( 20017, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 17500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1776 ) ;
			_cs.Add( 20018, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 18500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1777 ) ;
			_cs.Add( 20019, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1778 ) ;
			_cs.Add( 20020, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 20500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1779 ) ;
			_cs.Add( 20021, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 21500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1780 ) ;
			_cs.Add( 20022, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 22500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1781 ) ;
			_cs.Add( 20023, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 23500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1782 ) ;
			_cs.Add( 20024, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 24500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1783 ) ;
			_cs.Add( 20025, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 25500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1784 ) ;
			_cs.Add( 20026, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 26500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1785 ) ;
			_cs.Add( 20027, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 27500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1786 ) ;
			_cs.Add( 20028, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 28500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1787 ) ;
			_cs.Add( 20029, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 29500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1788 ) ;
			_cs.Add( 20030, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 30500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1789 ) ;
			_cs.Add( 20031, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1790 ) ;
			_cs.Add( 20032, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 32500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1791 ) ;
			_cs.Add( 20064, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1763 ) ;
			_cs.Add( 20065, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1764 ) ;
			_cs.Add( 20066, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1765 ) ;
			_cs.Add( 20067, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1766 ) ;
			_cs.Add( 20068, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1767 ) ;
			_cs.Add( 20069, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1768 ) ;
			_cs.Add( 20070, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1769 ) ;
			_cs.Add( 20071, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1770 ) ;
			_cs.Add( 20072, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1771 ) ;
			_cs.Add( 20073, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1772 ) ;
			_cs.Add( 20074, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1773 ) ;
			_cs.Add( 20075, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1774 ) ;
			_cs.Add( 20076, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1775 ) ;
			_cs.Add( 20077, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1776 ) ;
			_cs.Add( 20078, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1777 ) ;
			_cs.Add( 20079, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1778 ) ;
			_cs.Add( 20080, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1779 ) ;
			_cs.Add( 20081, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1780 ) ;
			_cs.Add( 20082, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1781 ) ;
			_cs.Add( 20083, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1782 ) ;
			_cs.Add( 20084, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1783 ) ;
			_cs.Add( 20085, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1784 ) ;
			_cs.Add( 20086, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1785 ) ;
			_cs.Add( 20087, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1786 ) ;
			_cs.Add( 20088, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1787 ) ;
			_cs.Add( 20089, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1788 ) ;
			_cs.Add( 20090, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1789 ) ;
			_cs.Add( 20091, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1790 ) ;
			_cs.Add( 20092, "", 4200, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1791 ) ;
			_cs.Add( 20248, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1556 ) ;
			_cs.Add( 20249, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1557 ) ;
		}

		private static void addProjectedSystems20250To23038( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 20250, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1558 ) ;
			_cs.Add( 20251, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1559 ) ;
			_cs.Add( 20252, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1560 ) ;
			_cs.Add( 20253, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1561 ) ;
			_cs.Add( 20254, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1567 ) ;
			_cs.Add( 20255, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1568 ) ;
			_cs.Add( 20256, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2291 ) ;
			_cs.Add( 20257, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1565 ) ;
			_cs.Add( 20258, "", 4202, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1566 ) ;
			_cs.Add( 20348, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1556 ) ;
			_cs.Add( 20349, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1557 ) ;
			_cs.Add( 20350, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1558 ) ;
			_cs.Add( 20351, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1559 ) ;
			_cs.Add( 20352, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3687 ) ;
			_cs.Add( 20353, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3688 ) ;
			_cs.Add( 20354, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3689 ) ;
			_cs.Add( 20355, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3690 ) ;
			_cs.Add( 20356, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3691 ) ;
			_cs.Add( 20357, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1565 ) ;
			_cs.Add( 20358, "", 4203, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1566 ) ;
			_cs.Add( 20499, "", 4204, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3943 ) ;
			_cs.Add( 20790, "", 4803, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -8.13190611111111, 39.6666666666667, 200000d, 300000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1294 ) ;
			_cs.Add( 21292, "", 4212, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -59.5597222222222, 13.1763888888889, 30000d, 75000d,
			                           0d, 0d, 0d, 0, 0.9999986,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3218 ) ;
			_cs.Add( 21413, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1587 ) ;
			_cs.Add( 21414, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1588 ) ;
			_cs.Add( 21415, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1589 ) ;
			_cs.Add( 21416, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 16500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1590 ) ;
			_cs.Add( 21417, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 17500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1591 ) ;
			_cs.Add( 21418, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 18500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1592 ) ;
			_cs.Add( 21419, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1593 ) ;
			_cs.Add( 21420, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 20500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1594 ) ;
			_cs.Add( 21421, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 21500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1595 ) ;
			_cs.Add( 21422, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 22500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1596 ) ;
			_cs.Add( 21423, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 23500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1597 ) ;
			_cs.Add( 21473, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1587 ) ;
			_cs.Add( 21474, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1588 ) ;
			_cs.Add( 21475, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1589 ) ;
			_cs.Add( 21476, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1590 ) ;
			_cs.Add( 21477, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1591 ) ;
			_cs.Add( 21478, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1592 ) ;
			_cs.Add( 21479, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1593 ) ;
			_cs.Add( 21480, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1594 ) ;
			_cs.Add( 21481, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1595 ) ;
			_cs.Add( 21482, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1596 ) ;
			_cs.Add( 21483, "", 4214, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1597 ) ;
			_cs.Add( 21500, "", 4809, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 4.367975, 90d, 150000d, 5400000d,
			                           49.8333333333333, 51.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1347 ) ;
			_cs.Add( 21782, "", 4149, 9001, 9815,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           7.43958333333333, 46.9524055555556, 90d, 0d, 0d, 0d, 0d, 0d, 0d, 90d ),
			         false, 1144 ) ;
			_cs.Add( 21817, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1602 ) ;
			_cs.Add( 21818, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1603 ) ;
			_cs.Add( 21891, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -77.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1598 ) ;
			_cs.Add( 21892, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1599 ) ;
			_cs.Add( 21893, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1600 ) ;
			_cs.Add( 21894, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1601 ) ;
			_cs.Add( 21896, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -77.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1598 ) ;
			_cs.Add( 21897, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1599 ) ;
			_cs.Add( 21898, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1600 ) ;
			_cs.Add( 21899, "", 4218, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.0809166666667, 4.59904722222222, 1000000d, 1000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1601 ) ;
			_cs.Add( 22171, "", 4190, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -72d, -90d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1608 ) ;
			_cs.Add( 22172, "", 4190, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, -90d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1609 ) ;
			_cs.Add( 22173, "", 4190, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -66d, -90d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1610 ) ;
			_cs.Add( 22174, "", 4190, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, -90d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1611 ) ;
			_cs.Add( 22175, "", 4190, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -60d, -90d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1612 ) ;
			_cs.Add( 22176, "", 4190, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, -90d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1613 ) ;
			_cs.Add( 22177, "", 4190, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -54d, -90d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1614 ) ;
			_cs.Add( 22181, "", 4694, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -72d, -90d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1608 ) ;
			_cs.Add( 22182, "", 4694, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, -90d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1609 ) ;
			_cs.Add( 22183, "", 4694, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -66d, -90d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1610 ) ;
			_cs.Add( 22184, "", 4694, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, -90d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1611 ) ;
			_cs.Add( 22185, "", 4694, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -60d, -90d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1612 ) ;
			_cs.Add( 22186, "", 4694, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, -90d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1613 ) ;
			_cs.Add( 22187, "", 4694, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -54d, -90d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1614 ) ;
			_cs.Add( 22191, "", 4221, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -72d, -90d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1608 ) ;
			_cs.Add( 22192, "", 4221, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, -90d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4577 ) ;
			_cs.Add( 22193, "", 4221, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -66d, -90d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4578 ) ;
			_cs.Add( 22194, "", 4221, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, -90d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4579 ) ;
			_cs.Add( 22195, "", 4221, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -60d, -90d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1612 ) ;
			_cs.Add( 22196, "", 4221, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, -90d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1613 ) ;
			_cs.Add( 22197, "", 4221, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -54d, -90d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1614 ) ;
			_cs.Add( 22391, "", 4223, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 9.9, 36d, 500000d, 300000d,
			                           0d, 0d, 0d, 0, 0.999625544,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1619 ) ;
			_cs.Add( 22392, "", 4223, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 9.9, 33.3, 500000d, 300000d,
			                           0d, 0d, 0d, 0, 0.999625769,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1620 ) ;
			_cs.Add( 22521, "", 4225, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3355 ) ;
			_cs.Add( 22522, "", 4225, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3176 ) ;
			_cs.Add( 22523, "", 4225, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3177 ) ;
			_cs.Add( 22524, "", 4225, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1818 ) ;
			_cs.Add( 22525, "", 4225, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3178 ) ;
			_cs.Add( 22991, "", 4229, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 35d, 30d, 300000d, 1100000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1642 ) ;
			_cs.Add( 22992, "", 4229, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 31d, 30d, 615000d, 810000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1643 ) ;
			_cs.Add( 22993, "", 4229, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 30d, 700000d, 200000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1644 ) ;
			_cs.Add( 22994, "", 4229, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 30d, 700000d, 1200000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1645 ) ;
			_cs.Add( 23028, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1631 ) ;
			_cs.Add( 23029, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1632 ) ;
			_cs.Add( 23030, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1633 ) ;
			_cs.Add( 23031, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1634 ) ;
			_cs.Add( 23032, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1635 ) ;
			_cs.Add( 23033, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1636 ) ;
			_cs.Add( 23034, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1637 ) ;
			_cs.Add( 23035, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1638 ) ;
			_cs.Add( 23036, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1639 ) ;
			_cs.Add( 23037, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1640 ) ;
			_cs.Add( 23038, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1641 ) ;
		}

		private static void addProjectedSystems23090To26591( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 23090, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 0d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1629 ) ;
			_cs.Add( 23095, "", 4230, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 5d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1630 ) ;
			_cs.Add( 23700, "", 4237, 9001, 9815,
			         projectionParams( 0d, 0d, 650000d, 200000d,
			                           0d, 0d, 0d, 0, 0.99993,
			                           19.0485717777778, 47.1443937222222, 90d, 0d, 0d, 0d, 0d, 0d, 0d, 90d ),
			         false, 1119 ) ;
			_cs.Add( 23830, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 94.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3976 ) ;
			_cs.Add( 23831, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 97.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3510 ) ;
			_cs.Add( 23832, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 100.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3511 ) ;
			_cs.Add( 23833, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 103.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3512 ) ;
			_cs.Add( 23834, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 106.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3513 ) ;
			_cs.Add( 23835, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 109.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3514 ) ;
			_cs.Add( 23836, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 112.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3515 ) ;
			_cs.Add( 23837, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 115.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3516 ) ;
			_cs.Add( 23838, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 118.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3517 ) ;
			_cs.Add( 23839, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 121.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3518 ) ;
			_cs.Add( 23840, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 124.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3519 ) ;
			_cs.Add( 23841, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3520 ) ;
			_cs.Add( 23842, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 130.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3521 ) ;
			_cs.Add( 23843, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 133.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3522 ) ;
			_cs.Add( 23844, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 136.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3523 ) ;
			_cs.Add( 23845, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 139.5, 0d, 200000d, 1500000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3975 ) ;
			_cs.Add( 23846, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3976 ) ;
			_cs.Add( 23847, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3978 ) ;
			_cs.Add( 23848, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3979 ) ;
			_cs.Add( 23849, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3980 ) ;
			_cs.Add( 23850, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3981 ) ;
			_cs.Add( 23851, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3983 ) ;
			_cs.Add( 23852, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3984 ) ;
			_cs.Add( 23853, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1661 ) ;
			_cs.Add( 23866, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1647 ) ;
			_cs.Add( 23867, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1649 ) ;
			_cs.Add( 23868, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1651 ) ;
			_cs.Add( 23869, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1653 ) ;
			_cs.Add( 23870, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1655 ) ;
			_cs.Add( 23871, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1657 ) ;
			_cs.Add( 23872, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1659 ) ;
			_cs.Add( 23877, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1650 ) ;
			_cs.Add( 23878, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1652 ) ;
			_cs.Add( 23879, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1654 ) ;
			_cs.Add( 23880, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1656 ) ;
			_cs.Add( 23881, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1658 ) ;
			_cs.Add( 23882, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1660 ) ;
			_cs.Add( 23883, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1662 ) ;
			_cs.Add( 23884, "", 4755, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1663 ) ;
			_cs.Add( 23886, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1648 ) ;
			_cs.Add( 23887, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3985 ) ;
			_cs.Add( 23888, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3986 ) ;
			_cs.Add( 23889, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3987 ) ;
			_cs.Add( 23890, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3988 ) ;
			_cs.Add( 23891, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3989 ) ;
			_cs.Add( 23892, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3990 ) ;
			_cs.Add( 23893, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3991 ) ;
			_cs.Add( 23894, "", 4238, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3975 ) ;
			_cs.Add( 24100, "", 4241, 9005, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -77d, 18d, 167638.49597, 121918.90616,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3342 ) ;
			_cs.Add( 24200, "", 4242, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -77d, 18d, 250000d, 150000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3342 ) ;
			_cs.Add( 24373, "", 4243, 9084, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 80d, 19d, 2743195.59223332, 914398.530744441,
			                           0d, 0d, 0d, 0, 0.99878641,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1672 ) ;
			_cs.Add( 24374, "", 4243, 9084, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 80d, 12d, 2743195.59223332, 914398.530744441,
			                           0d, 0d, 0d, 0, 0.99878641,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1673 ) ;
			_cs.Add( 24381, "", 4146, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 80d, 19d, 2743195.5, 914398.5,
			                           0d, 0d, 0d, 0, 0.99878641,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1672 ) ;
			_cs.Add( 24383, "", 4146, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 80d, 12d, 2743195.5, 914398.5,
			                           0d, 0d, 0d, 0, 0.99878641,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1673 ) ;
			_cs.Add( 24500, "", 4245, 9001, 9806,
			         projectionParams( 103.853002222222, 1.28764666666667, 30000d, 30000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1210 ) ;
			_cs.Add( 24547, "", 4245, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1691 ) ;
			_cs.Add( 24548, "", 4245, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1692 ) ;
			_cs.Add( 24571, "", 4245, 9062, 9812,
			         projectionParams( 0d, 0d, 804671.299775035, 0d,
			                           0d, 0d, 0d, 0, 0.99984,
			                           102.25, 4d, 323.0257905, 0d, 0d, 0d, 0d, 0d, 0d, 323.130102361111 ),
			         false, 1690 ) ;
			_cs.Add( 24817, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3112 ) ;
			_cs.Add( 24818, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1756 ) ;
			_cs.Add( 24819, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1758 ) ;
			_cs.Add( 24820, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1760 ) ;
			_cs.Add( 24821, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1762 ) ;
			_cs.Add( 24877, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1755 ) ;
			_cs.Add( 24878, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1757 ) ;
			_cs.Add( 24879, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1759 ) ;
			_cs.Add( 24880, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1761 ) ;
			_cs.Add( 24881, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3733 ) ;
			_cs.Add( 24882, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1754 ) ;
			_cs.Add( 24891, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -80.5, -6d, 222000d, 1426834.743,
			                           0d, 0d, 0d, 0, 0.99983008,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1753 ) ;
			_cs.Add( 24892, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76d, -9.5, 720000d, 1039979.159,
			                           0d, 0d, 0d, 0, 0.99932994,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1752 ) ;
			_cs.Add( 24893, "", 4248, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.5, -9.5, 1324000d, 1040084.558,
			                           0d, 0d, 0d, 0, 0.99952992,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1751 ) ;
			_cs.Add( 25000, "", 4250, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -1d, 4.66666666666667, 274319.51, 0d,
			                           0d, 0d, 0d, 0, 0.99975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1104 ) ;
			_cs.Add( 25391, "", 4253, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3958 ) ;
			_cs.Add( 25392, "", 4253, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 119d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3964 ) ;
			_cs.Add( 25393, "", 4253, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 121d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3965 ) ;
			_cs.Add( 25394, "", 4253, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3966 ) ;
			_cs.Add( 25395, "", 4253, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 125d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3967 ) ;
			_cs.Add( 25828, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2122 ) ;
			_cs.Add( 25829, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2123 ) ;
			_cs.Add( 25830, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2124 ) ;
			_cs.Add( 25831, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2125 ) ;
			_cs.Add( 25832, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2126 ) ;
			_cs.Add( 25833, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2127 ) ;
			_cs.Add( 25834, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2128 ) ;
			_cs.Add( 25835, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2129 ) ;
			_cs.Add( 25836, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2130 ) ;
			_cs.Add( 25837, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2131 ) ;
			_cs.Add( 25838, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2132 ) ;
			_cs.Add( 25884, "", 4258, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1646 ) ;
			_cs.Add( 26191, "", 4261, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -5.4, 33.3, 500000d, 300000d,
			                           0d, 0d, 0d, 0, 0.999625769,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1703 ) ;
			_cs.Add( 26192, "", 4261, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -5.4, 29.7, 500000d, 300000d,
			                           0d, 0d, 0d, 0, 0.999615596,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2787 ) ;
			_cs.Add( 26193, "", 4261, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -5.4, 26.1, 1200000d, 400000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1705 ) ;
			_cs.Add( 26391, "", 4263, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 4.5, 4d, 230738.26, 0d,
			                           0d, 0d, 0d, 0, 0.99975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1715 ) ;
			_cs.Add( 26392, "", 4263, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 8.5, 4d, 670553.98, 0d,
			                           0d, 0d, 0d, 0, 0.99975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1714 ) ;
			_cs.Add( 26393, "", 4263, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 12.5, 4d, 1110369.7, 0d,
			                           0d, 0d, 0d, 0, 0.99975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1713 ) ;
			_cs.Add( 26591, "", 4806, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21.4523333333333, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1718 ) ;
		}

		private static void addProjectedSystems26592To26852( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 26592, "", 4806, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27.4523333333333, 0d, 2520000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1719 ) ;
			_cs.Add( 26632, "", 4266, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1696 ) ;
			_cs.Add( 26692, "", 4266, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1697 ) ;
			_cs.Add( 26701, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3374 ) ;
			_cs.Add( 26702, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3375 ) ;
			_cs.Add( 26703, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2133 ) ;
			_cs.Add( 26704, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2134 ) ;
			_cs.Add( 26705, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2135 ) ;
			_cs.Add( 26706, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2136 ) ;
			_cs.Add( 26707, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2137 ) ;
			_cs.Add( 26708, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2138 ) ;
			_cs.Add( 26709, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2139 ) ;
			_cs.Add( 26710, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2140 ) ;
			_cs.Add( 26711, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2141 ) ;
			_cs.Add( 26712, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2142 ) ;
			_cs.Add( 26713, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2143 ) ;
			_cs.Add( 26714, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2144 ) ;
			_cs.Add( 26715, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2145 ) ;
			_cs.Add( 26716, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2146 ) ;
			_cs.Add( 26717, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2147 ) ;
			_cs.Add( 26718, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2148 ) ;
			_cs.Add( 26719, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2149 ) ;
			_cs.Add( 26720, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2150 ) ;
			_cs.Add( 26721, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3891 ) ;
			_cs.Add( 26722, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2152 ) ;
			_cs.Add( 26729, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.8333333333333, 30.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.99996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2154 ) ;
			_cs.Add( 26730, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.5, 30d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2155 ) ;
			_cs.Add( 26731, "", 4267, 9003, 9812,
			         projectionParams( 0d, 0d, 5000000.001016, -5000000.001016,
			                           0d, 0d, 0d, 0, 0.9999,
			                           -133.666666666667, 57d, 323.130102361111, 0d, 0d, 0d, 0d, 0d, 0d, 323.130102361111 ),
			         false, 2156 ) ;
			_cs.Add( 26732, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -142d, 54d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2158 ) ;
			_cs.Add( 26733, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -146d, 54d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2159 ) ;
			_cs.Add( 26734, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -150d, 54d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2160 ) ;
			_cs.Add( 26735, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -154d, 54d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2161 ) ;
			_cs.Add( 26736, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 54d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2162 ) ;
			_cs.Add( 26737, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -162d, 54d, 213360.426720853, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2163 ) ;
			_cs.Add( 26738, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -166d, 54d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2164 ) ;
			_cs.Add( 26739, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -170d, 54d, 182880.365760732, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2165 ) ;
			_cs.Add( 26740, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -176d, 51d, 914401.828803658, 0d,
			                           53.8333333333333, 51.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2157 ) ;
			_cs.Add( 26741, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 39.3333333333333, 609601.219202438, 0d,
			                           41.6666666666667, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2175 ) ;
			_cs.Add( 26742, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 37.6666666666667, 609601.219202438, 0d,
			                           39.8333333333333, 38.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2176 ) ;
			_cs.Add( 26743, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 36.5, 609601.219202438, 0d,
			                           38.4333333333333, 37.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2177 ) ;
			_cs.Add( 26744, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -119d, 35.3333333333333, 609601.219202438, 0d,
			                           37.25, 36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2178 ) ;
			_cs.Add( 26745, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118d, 33.5, 609601.219202438, 0d,
			                           35.4666666666667, 34.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2179 ) ;
			_cs.Add( 26746, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -116.25, 32.1666666666667, 609601.219202438, 0d,
			                           33.8833333333333, 32.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2180 ) ;
			_cs.Add( 26747, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118.333333333333, 34.1333333333333, 1276106.4505969, 127079.524511049,
			                           34.4166666666667, 33.8666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2181 ) ;
			_cs.Add( 26748, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.166666666667, 31d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2167 ) ;
			_cs.Add( 26749, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -111.916666666667, 31d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2166 ) ;
			_cs.Add( 26750, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -113.75, 31d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2168 ) ;
			_cs.Add( 26751, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 34.3333333333333, 609601.219202438, 0d,
			                           36.2333333333333, 34.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2169 ) ;
			_cs.Add( 26752, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 32.6666666666667, 609601.219202438, 0d,
			                           34.7666666666667, 33.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2170 ) ;
			_cs.Add( 26753, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 39.3333333333333, 609601.219202438, 0d,
			                           39.7166666666667, 40.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2184 ) ;
			_cs.Add( 26754, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 37.8333333333333, 609601.219202438, 0d,
			                           39.75, 38.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2183 ) ;
			_cs.Add( 26755, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 36.6666666666667, 609601.219202438, 0d,
			                           38.4333333333333, 37.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2185 ) ;
			_cs.Add( 26756, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -72.75, 40.8333333333333, 182880.365760732, 0d,
			                           41.8666666666667, 41.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1377 ) ;
			_cs.Add( 26757, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -75.4166666666667, 38d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1378 ) ;
			_cs.Add( 26758, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 24.3333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2186 ) ;
			_cs.Add( 26759, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82d, 24.3333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2188 ) ;
			_cs.Add( 26760, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.5, 29d, 609601.219202438, 0d,
			                           30.75, 29.5833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2187 ) ;
			_cs.Add( 26766, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.1666666666667, 30d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2189 ) ;
			_cs.Add( 26767, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -84.1666666666667, 30d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2190 ) ;
			_cs.Add( 26768, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -112.166666666667, 41.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2192 ) ;
			_cs.Add( 26769, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 41.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2191 ) ;
			_cs.Add( 26770, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.75, 41.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2193 ) ;
			_cs.Add( 26771, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.3333333333333, 36.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2194 ) ;
			_cs.Add( 26772, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.1666666666667, 36.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2195 ) ;
			_cs.Add( 26773, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 26774, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 26775, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 41.5, 609601.219202438, 0d,
			                           43.2666666666667, 42.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2198 ) ;
			_cs.Add( 26776, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 40d, 609601.219202438, 0d,
			                           41.7833333333333, 40.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2199 ) ;
			_cs.Add( 26777, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 38.3333333333333, 609601.219202438, 0d,
			                           39.7833333333333, 38.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2200 ) ;
			_cs.Add( 26778, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 36.6666666666667, 609601.219202438, 0d,
			                           38.5666666666667, 37.2666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2201 ) ;
			_cs.Add( 26779, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 609601.219202438, 0d,
			                           37.9666666666667, 38.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
			_cs.Add( 26780, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 609601.219202438, 0d,
			                           36.7333333333333, 37.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2203 ) ;
			_cs.Add( 26781, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92.5, 30.6666666666667, 609601.219202438, 0d,
			                           31.1666666666667, 32.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2204 ) ;
			_cs.Add( 26782, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 28.6666666666667, 609601.219202438, 0d,
			                           29.3, 30.7, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2205 ) ;
			_cs.Add( 26783, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.5, 43.8333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2206 ) ;
			_cs.Add( 26784, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.1666666666667, 42.8333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2207 ) ;
			_cs.Add( 26785, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77d, 37.8333333333333, 243840.487680975, 0d,
			                           38.3, 39.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1389 ) ;
			_cs.Add( 26786, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -71.5, 41d, 182880.365760732, 0d,
			                           41.7166666666667, 42.6833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2209 ) ;
			_cs.Add( 26787, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70.5, 41d, 60960.1219202439, 0d,
			                           41.2833333333333, 41.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2208 ) ;
			_cs.Add( 26791, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.1, 46.5, 609601.219202438, 0d,
			                           47.0333333333333, 48.6333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2214 ) ;
			_cs.Add( 26792, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94.25, 45d, 609601.219202438, 0d,
			                           45.6166666666667, 47.05, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2213 ) ;
			_cs.Add( 26793, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94d, 43d, 609601.219202438, 0d,
			                           43.7833333333333, 45.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2215 ) ;
			_cs.Add( 26794, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.8333333333333, 29.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.99996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2216 ) ;
			_cs.Add( 26795, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.3333333333333, 30.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2217 ) ;
			_cs.Add( 26796, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.5, 35.8333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2219 ) ;
			_cs.Add( 26797, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -92.5, 35.8333333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2218 ) ;
			_cs.Add( 26798, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -94.5, 36.1666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2220 ) ;
			_cs.Add( 26799, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118.333333333333, 34.1333333333333, 1276106.4505969, 1268253.00685801,
			                           34.4166666666667, 33.8666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2181 ) ;
			_cs.Add( 26801, "", 4268, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -83.6666666666667, 41.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999942857,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1720 ) ;
			_cs.Add( 26802, "", 4268, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.75, 41.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1721 ) ;
			_cs.Add( 26803, "", 4268, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.75, 41.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3652 ) ;
			_cs.Add( 26811, "", 4268, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -87d, 44.7833333333333, 609601.219202438, 0d,
			                           45.4833333333333, 47.0833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1723 ) ;
			_cs.Add( 26812, "", 4268, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3333333333333, 43.3166666666667, 609601.219202438, 0d,
			                           44.1833333333333, 45.7, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1724 ) ;
			_cs.Add( 26813, "", 4268, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3333333333333, 41.5, 609601.219202438, 0d,
			                           42.1, 43.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1725 ) ;
			_cs.Add( 26847, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.5, 43.6666666666667, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2206 ) ;
			_cs.Add( 26848, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.1666666666667, 42.8333333333333, 900000, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2207 ) ;
			_cs.Add( 26849, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.1, 46.5, 800000.00001016, 99999.99998984,
			                           48.6333333333333, 47.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2214 ) ;
			_cs.Add( 26850, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94.25, 45d, 800000.00001016, 99999.99998984,
			                           47.05, 45.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2213 ) ;
			_cs.Add( 26851, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94d, 43d, 800000.00001016, 99999.99998984,
			                           45.2166666666667, 43.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2215 ) ;
			_cs.Add( 26852, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 39.8333333333333, 500000.00001016, 0d,
			                           43d, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1396 ) ;
		}

		private static void addProjectedSystems26853To26979( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 26853, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 38.5, 600000, 0d,
			                           40.25, 39d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2264 ) ;
			_cs.Add( 26854, "", 4269, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 37d, 600000, 0d,
			                           38.8833333333333, 37.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2265 ) ;
			_cs.Add( 26855, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.5, 43.6666666666667, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2206 ) ;
			_cs.Add( 26856, "", 4152, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.1666666666667, 42.8333333333333, 900000, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2207 ) ;
			_cs.Add( 26857, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.1, 46.5, 800000.00001016, 99999.99998984,
			                           48.6333333333333, 47.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2214 ) ;
			_cs.Add( 26858, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94.25, 45d, 800000.00001016, 99999.99998984,
			                           47.05, 45.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2213 ) ;
			_cs.Add( 26859, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94d, 43d, 800000.00001016, 99999.99998984,
			                           45.2166666666667, 43.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2215 ) ;
			_cs.Add( 26860, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 39.8333333333333, 500000.00001016, 0d,
			                           43d, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1396 ) ;
			_cs.Add( 26861, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 38.5, 600000, 0d,
			                           40.25, 39d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2264 ) ;
			_cs.Add( 26862, "", 4152, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 37d, 600000, 0d,
			                           38.8833333333333, 37.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2265 ) ;
			_cs.Add( 26863, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.5, 43.6666666666667, 300000, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2206 ) ;
			_cs.Add( 26864, "", 4759, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.1666666666667, 42.8333333333333, 900000, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2207 ) ;
			_cs.Add( 26865, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.1, 46.5, 800000.00001016, 99999.99998984,
			                           48.6333333333333, 47.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2214 ) ;
			_cs.Add( 26866, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94.25, 45d, 800000.00001016, 99999.99998984,
			                           47.05, 45.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2213 ) ;
			_cs.Add( 26867, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94d, 43d, 800000.00001016, 99999.99998984,
			                           45.2166666666667, 43.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2215 ) ;
			_cs.Add( 26868, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 39.8333333333333, 500000.00001016, 0d,
			                           43d, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1396 ) ;
			_cs.Add( 26869, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 38.5, 600000, 0d,
			                           40.25, 39d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2264 ) ;
			_cs.Add( 26870, "", 4759, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 37d, 600000, 0d,
			                           38.8833333333333, 37.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2265 ) ;
			_cs.Add( 26891, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1432 ) ;
			_cs.Add( 26892, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1433 ) ;
			_cs.Add( 26893, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -84d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1434 ) ;
			_cs.Add( 26894, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1435 ) ;
			_cs.Add( 26895, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1436 ) ;
			_cs.Add( 26896, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1437 ) ;
			_cs.Add( 26897, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -96d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1438 ) ;
			_cs.Add( 26898, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -53d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2226 ) ;
			_cs.Add( 26899, "", 4617, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -56d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2227 ) ;
			_cs.Add( 26901, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3374 ) ;
			_cs.Add( 26902, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3375 ) ;
			_cs.Add( 26903, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2133 ) ;
			_cs.Add( 26904, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3489 ) ;
			_cs.Add( 26905, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3492 ) ;
			_cs.Add( 26906, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2136 ) ;
			_cs.Add( 26907, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3872 ) ;
			_cs.Add( 26908, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3867 ) ;
			_cs.Add( 26909, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3866 ) ;
			_cs.Add( 26910, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3864 ) ;
			_cs.Add( 26911, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3404 ) ;
			_cs.Add( 26912, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3405 ) ;
			_cs.Add( 26913, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3406 ) ;
			_cs.Add( 26914, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3407 ) ;
			_cs.Add( 26915, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3114 ) ;
			_cs.Add( 26916, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3115 ) ;
			_cs.Add( 26917, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3116 ) ;
			_cs.Add( 26918, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3117 ) ;
			_cs.Add( 26919, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3419 ) ;
			_cs.Add( 26920, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3420 ) ;
			_cs.Add( 26921, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2151 ) ;
			_cs.Add( 26922, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2152 ) ;
			_cs.Add( 26923, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2153 ) ;
			_cs.Add( 26929, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.8333333333333, 30.5, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.99996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2154 ) ;
			_cs.Add( 26930, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.5, 30d, 600000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2155 ) ;
			_cs.Add( 26931, "", 4269, 9001, 9812,
			         projectionParams( 0d, 0d, 5000000d, -5000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           -133.666666666667, 57d, 323.130102361111, 0d, 0d, 0d, 0d, 0d, 0d, 323.130102361111 ),
			         false, 2156 ) ;
			_cs.Add( 26932, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -142d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2158 ) ;
			_cs.Add( 26933, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -146d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2159 ) ;
			_cs.Add( 26934, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -150d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2160 ) ;
			_cs.Add( 26935, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -154d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2161 ) ;
			_cs.Add( 26936, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2162 ) ;
			_cs.Add( 26937, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -162d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2163 ) ;
			_cs.Add( 26938, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -166d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2164 ) ;
			_cs.Add( 26939, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -170d, 54d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2165 ) ;
			_cs.Add( 26940, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -176d, 51d, 1000000d, 0d,
			                           53.8333333333333, 51.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2157 ) ;
			_cs.Add( 26941, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 39.3333333333333, 2000000d, 500000d,
			                           41.6666666666667, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2175 ) ;
			_cs.Add( 26942, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -122d, 37.6666666666667, 2000000d, 500000d,
			                           39.8333333333333, 38.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2176 ) ;
			_cs.Add( 26943, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 36.5, 2000000d, 500000d,
			                           38.4333333333333, 37.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2177 ) ;
			_cs.Add( 26944, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -119d, 35.3333333333333, 2000000d, 500000d,
			                           37.25, 36d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2178 ) ;
			_cs.Add( 26945, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -118d, 33.5, 2000000d, 500000d,
			                           35.4666666666667, 34.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2182 ) ;
			_cs.Add( 26946, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -116.25, 32.1666666666667, 2000000d, 500000d,
			                           33.8833333333333, 32.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2180 ) ;
			_cs.Add( 26948, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.166666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2167 ) ;
			_cs.Add( 26949, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111.916666666667, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2166 ) ;
			_cs.Add( 26950, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -113.75, 31d, 213360d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2168 ) ;
			_cs.Add( 26951, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 34.3333333333333, 400000d, 0d,
			                           36.2333333333333, 34.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2169 ) ;
			_cs.Add( 26952, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92d, 32.6666666666667, 400000d, 400000d,
			                           34.7666666666667, 33.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2170 ) ;
			_cs.Add( 26953, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 39.3333333333333, 914401.8289, 304800.6096,
			                           40.7833333333333, 39.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2184 ) ;
			_cs.Add( 26954, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 37.8333333333333, 914401.8289, 304800.6096,
			                           39.75, 38.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2183 ) ;
			_cs.Add( 26955, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -105.5, 36.6666666666667, 914401.8289, 304800.6096,
			                           38.4333333333333, 37.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2185 ) ;
			_cs.Add( 26956, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -72.75, 40.8333333333333, 304800.6096, 152400.3048,
			                           41.8666666666667, 41.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1377 ) ;
			_cs.Add( 26957, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75.4166666666667, 38d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1378 ) ;
			_cs.Add( 26958, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 24.3333333333333, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2186 ) ;
			_cs.Add( 26959, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82d, 24.3333333333333, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2188 ) ;
			_cs.Add( 26960, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.5, 29d, 600000d, 0d,
			                           30.75, 29.5833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2187 ) ;
			_cs.Add( 26961, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -155.5, 18.8333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1546 ) ;
			_cs.Add( 26962, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -156.666666666667, 20.3333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1547 ) ;
			_cs.Add( 26963, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -158d, 21.1666666666667, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1548 ) ;
			_cs.Add( 26964, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159.5, 21.8333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1549 ) ;
			_cs.Add( 26965, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -160.166666666667, 21.6666666666667, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1550 ) ;
			_cs.Add( 26966, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.1666666666667, 30d, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2189 ) ;
			_cs.Add( 26967, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -84.1666666666667, 30d, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2190 ) ;
			_cs.Add( 26968, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -112.166666666667, 41.6666666666667, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2192 ) ;
			_cs.Add( 26969, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -114d, 41.6666666666667, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999947368,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2191 ) ;
			_cs.Add( 26970, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.75, 41.6666666666667, 800000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2193 ) ;
			_cs.Add( 26971, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.3333333333333, 36.6666666666667, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2194 ) ;
			_cs.Add( 26972, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.1666666666667, 36.6666666666667, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2195 ) ;
			_cs.Add( 26973, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -85.6666666666667, 37.5, 100000d, 250000d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2196 ) ;
			_cs.Add( 26974, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87.0833333333333, 37.5, 900000d, 250000d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2197 ) ;
			_cs.Add( 26975, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 41.5, 1500000d, 1000000d,
			                           43.2666666666667, 42.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2198 ) ;
			_cs.Add( 26976, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.5, 40d, 500000d, 0d,
			                           41.7833333333333, 40.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2199 ) ;
			_cs.Add( 26977, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 38.3333333333333, 400000d, 0d,
			                           39.7833333333333, 38.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2200 ) ;
			_cs.Add( 26978, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 36.6666666666667, 400000d, 400000d,
			                           38.5666666666667, 37.2666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2201 ) ;
			_cs.Add( 26979, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.25, 37.5, 500000d, 0d,
			                           37.9666666666667, 37.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2202 ) ;
		}

		private static void addProjectedSystems26980To28426( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 26980, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -85.75, 36.3333333333333, 500000d, 500000d,
			                           37.9333333333333, 36.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2203 ) ;
			_cs.Add( 26981, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -92.5, 30.5, 1000000d, 0d,
			                           32.6666666666667, 31.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2204 ) ;
			_cs.Add( 26982, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 28.5, 1000000d, 0d,
			                           30.7, 29.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2529 ) ;
			_cs.Add( 26983, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -68.5, 43.6666666666667, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2206 ) ;
			_cs.Add( 26984, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.1666666666667, 42.8333333333333, 900000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2207 ) ;
			_cs.Add( 26985, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77d, 37.6666666666667, 400000d, 0d,
			                           39.45, 38.3, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1389 ) ;
			_cs.Add( 26986, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -71.5, 41d, 200000d, 750000d,
			                           42.6833333333333, 41.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2209 ) ;
			_cs.Add( 26987, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -70.5, 41d, 500000d, 0d,
			                           41.4833333333333, 41.2833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2208 ) ;
			_cs.Add( 26988, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -87d, 44.7833333333333, 8000000d, 0d,
			                           47.0833333333333, 45.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1723 ) ;
			_cs.Add( 26989, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 43.3166666666667, 6000000d, 0d,
			                           45.7, 44.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1724 ) ;
			_cs.Add( 26990, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -84.3666666666667, 41.5, 4000000d, 0d,
			                           43.6666666666667, 42.1, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1725 ) ;
			_cs.Add( 26991, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -93.1, 46.5, 800000d, 100000d,
			                           48.6333333333333, 47.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2214 ) ;
			_cs.Add( 26992, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94.25, 45d, 800000d, 100000d,
			                           47.05, 45.6166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2213 ) ;
			_cs.Add( 26993, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -94d, 43d, 800000d, 100000d,
			                           45.2166666666667, 43.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2215 ) ;
			_cs.Add( 26994, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -88.8333333333333, 29.5, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2216 ) ;
			_cs.Add( 26995, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.3333333333333, 29.5, 700000d, 0d,
			                           0d, 0d, 0d, 0, 0.99995,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2217 ) ;
			_cs.Add( 26996, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90.5, 35.8333333333333, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2219 ) ;
			_cs.Add( 26997, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -92.5, 35.8333333333333, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999933333,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2218 ) ;
			_cs.Add( 26998, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -94.5, 36.1666666666667, 850000d, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2220 ) ;
			_cs.Add( 27200, "", 4272, 9001, 9811,
			         projectionParams( 173d, -41d, 2510000d, 6023150d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3973 ) ;
			_cs.Add( 27205, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174.764339361111, -36.8798652777778, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3781 ) ;
			_cs.Add( 27206, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 176.46619725, -37.7612498055556, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3779 ) ;
			_cs.Add( 27207, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177.885636277778, -38.6247027777778, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3780 ) ;
			_cs.Add( 27208, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 176.673680527778, -39.6509293055556, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3772 ) ;
			_cs.Add( 27209, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174.22801175, -39.1357583055556, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3777 ) ;
			_cs.Add( 27210, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 175.640036805556, -39.5124703888889, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3778 ) ;
			_cs.Add( 27211, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 175.488099611111, -40.2419471388889, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3776 ) ;
			_cs.Add( 27212, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 175.647349666667, -40.9255326388889, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3775 ) ;
			_cs.Add( 27213, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 174.776623111111, -41.3013196388889, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3774 ) ;
			_cs.Add( 27214, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 172.6720465, -40.7147590555556, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3782 ) ;
			_cs.Add( 27215, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 173.299316805556, -41.2745447222222, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3784 ) ;
			_cs.Add( 27216, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 172.109028194444, -41.2899115277778, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3783 ) ;
			_cs.Add( 27217, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.581260055556, -41.8108028611111, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3786 ) ;
			_cs.Add( 27218, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.549771305556, -42.3336942777778, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3787 ) ;
			_cs.Add( 27219, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 173.010133388889, -42.6891165833333, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3788 ) ;
			_cs.Add( 27220, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 173.802074111111, -41.5444866666667, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3785 ) ;
			_cs.Add( 27221, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.9799935, -42.8863223611111, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3789 ) ;
			_cs.Add( 27222, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.260925833333, -43.1101281388889, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3791 ) ;
			_cs.Add( 27223, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168.606267, -43.9778028888889, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3794 ) ;
			_cs.Add( 27224, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 172.727193583333, -43.5906375833333, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3790 ) ;
			_cs.Add( 27225, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.360748472222, -43.7487115555556, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3792 ) ;
			_cs.Add( 27226, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.057250833333, -44.4022203611111, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3793 ) ;
			_cs.Add( 27227, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 169.467755083333, -44.7352679722222, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3795 ) ;
			_cs.Add( 27228, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168.398641194444, -45.1329025833333, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3797 ) ;
			_cs.Add( 27229, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 167.738861777778, -45.5637261666667, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3799 ) ;
			_cs.Add( 27230, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.628595166667, -45.8161966111111, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3796 ) ;
			_cs.Add( 27231, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 170.282589111111, -45.8615133611111, 300000d, 700000d,
			                           0d, 0d, 0d, 0, 0.99996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3798 ) ;
			_cs.Add( 27232, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 168.342872, -46.6000096111111, 300002.66, 699999.58,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3800 ) ;
			_cs.Add( 27258, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3970 ) ;
			_cs.Add( 27259, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3971 ) ;
			_cs.Add( 27260, "", 4272, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3972 ) ;
			_cs.Add( 27291, "", 4272, 9040, CSPROJ_Transverse_Mercator,
			         projectionParams( 175.5, -39d, 274319.524384809, 365759.365846411,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1500 ) ;
			_cs.Add( 27292, "", 4272, 9040, CSPROJ_Transverse_Mercator,
			         projectionParams( 171.5, -44d, 457199.207308014, 457199.207308014,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3344 ) ;
			_cs.Add( 27391, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 6.05625, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1741 ) ;
			_cs.Add( 27392, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 8.38958333333333, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1742 ) ;
			_cs.Add( 27393, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 10.7229166666667, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1743 ) ;
			_cs.Add( 27394, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 13.2229166666667, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1744 ) ;
			_cs.Add( 27395, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 16.8895833333333, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1745 ) ;
			_cs.Add( 27396, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 20.8895833333333, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1746 ) ;
			_cs.Add( 27397, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24.8895833333333, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1747 ) ;
			_cs.Add( 27398, "", 4817, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 29.05625, 58d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1748 ) ;
			_cs.Add( 27500, "", 4901, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 7.73720833333333, 49.5, 500000d, 300000d,
			                           0d, 0d, 0d, 0, 0.99950908,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1369 ) ;
			_cs.Add( 27700, "", 4277, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -2d, 49d, 400000d, -100000d,
			                           0d, 0d, 0d, 0, 0.9996012717,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4390 ) ;
			_cs.Add( 28193, "", 4281, 9001, 9806,
			         projectionParams( 35.2120805555556, 31.7340969444444, 170251.555, 1126867.909,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2603 ) ;
			_cs.Add( 28348, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4191 ) ;
			_cs.Add( 28349, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4176 ) ;
			_cs.Add( 28350, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4178 ) ;
			_cs.Add( 28351, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1559 ) ;
			_cs.Add( 28352, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1560 ) ;
			_cs.Add( 28353, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1561 ) ;
			_cs.Add( 28354, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1562 ) ;
			_cs.Add( 28355, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1563 ) ;
			_cs.Add( 28356, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1564 ) ;
			_cs.Add( 28357, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4196 ) ;
			_cs.Add( 28358, "", 4283, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4175 ) ;
			_cs.Add( 28402, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 2500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1805 ) ;
			_cs.Add( 28403, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 3500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1792 ) ;
			_cs.Add( 28404, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 4500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1793 ) ;
			_cs.Add( 28405, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1794 ) ;
			_cs.Add( 28406, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1795 ) ;
			_cs.Add( 28407, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1796 ) ;
			_cs.Add( 28408, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1797 ) ;
			_cs.Add( 28409, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 9500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1798 ) ;
			_cs.Add( 28410, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 10500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1799 ) ;
			_cs.Add( 28411, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 11500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1800 ) ;
			_cs.Add( 28412, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 12500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1801 ) ;
			_cs.Add( 28413, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 13500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1802 ) ;
			_cs.Add( 28414, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 14500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1803 ) ;
			_cs.Add( 28415, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 15500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1804 ) ;
			_cs.Add( 28416, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 16500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1775 ) ;
			_cs.Add( 28417, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 17500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1776 ) ;
			_cs.Add( 28418, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 18500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1777 ) ;
			_cs.Add( 28419, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 19500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1778 ) ;
			_cs.Add( 28420, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 20500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1779 ) ;
			_cs.Add( 28421, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 21500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1780 ) ;
			_cs.Add( 28422, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 22500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1781 ) ;
			_cs.Add( 28423, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 23500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1782 ) ;
			_cs.Add( 28424, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 24500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1783 ) ;
			_cs.Add( 28425, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 25500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1784 ) ;
			_cs.Add( 28426, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 26500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1785 ) ;
		}

		private static void addProjectedSystems28427To31028( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 28427, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 27500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1786 ) ;
			_cs.Add( 28428, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 28500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1787 ) ;
			_cs.Add( 28429, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 29500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1788 ) ;
			_cs.Add( 28430, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 30500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1789 ) ;
			_cs.Add( 28431, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 31500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1790 ) ;
			_cs.Add( 28432, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 32500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1791 ) ;
			_cs.Add( 28462, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1805 ) ;
			_cs.Add( 28463, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1792 ) ;
			_cs.Add( 28464, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1793 ) ;
			_cs.Add( 28465, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1794 ) ;
			_cs.Add( 28466, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1795 ) ;
			_cs.Add( 28467, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1796 ) ;
			_cs.Add( 28468, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1797 ) ;
			_cs.Add( 28469, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1798 ) ;
			_cs.Add( 28470, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1799 ) ;
			_cs.Add( 28471, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1800 ) ;
			_cs.Add( 28472, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1801 ) ;
			_cs.Add( 28473, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1802 ) ;
			_cs.Add( 28474, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1803 ) ;
			_cs.Add( 28475, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1804 ) ;
			_cs.Add( 28476, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1775 ) ;
			_cs.Add( 28477, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1776 ) ;
			_cs.Add( 28478, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1777 ) ;
			_cs.Add( 28479, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1778 ) ;
			_cs.Add( 28480, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1779 ) ;
			_cs.Add( 28481, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1780 ) ;
			_cs.Add( 28482, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1781 ) ;
			_cs.Add( 28483, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1782 ) ;
			_cs.Add( 28484, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1783 ) ;
			_cs.Add( 28485, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1784 ) ;
			_cs.Add( 28486, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1785 ) ;
			_cs.Add( 28487, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1786 ) ;
			_cs.Add( 28488, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1787 ) ;
			_cs.Add( 28489, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1788 ) ;
			_cs.Add( 28490, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1789 ) ;
			_cs.Add( 28491, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1790 ) ;
			_cs.Add( 28492, "", 4284, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1791 ) ;
			_cs.Add( 28600, "", 4285, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51.2166666666667, 24.45, 200000d, 300000d,
			                           0d, 0d, 0d, 0, 0.99999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1346 ) ;
			_cs.Add( 28991, "", 4289, 9001, 9809,
			         projectionParams( 5.38763888888889, 52.1561605555556, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999079,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1275 ) ;
			_cs.Add( 28992, "", 4289, 9001, 9809,
			         projectionParams( 5.38763888888889, 52.1561605555556, 155000d, 463000d,
			                           0d, 0d, 0d, 0, 0.9999079,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1275 ) ;
			_cs.Add( 29100, "", 4291, 9001, 9818,
			         projectionParams( -54d, 0d, 5000000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1053 ) ;
			_cs.Add( 29101, "", 4618, 9001, 9818,
			         projectionParams( -54d, 0d, 5000000d, 10000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1053 ) ;
			_cs.Add( 29118, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1807 ) ;
			_cs.Add( 29119, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1809 ) ;
			_cs.Add( 29120, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1811 ) ;
			_cs.Add( 29121, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1813 ) ;
			_cs.Add( 29122, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1815 ) ;
			_cs.Add( 29168, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3832 ) ;
			_cs.Add( 29169, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3834 ) ;
			_cs.Add( 29170, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3839 ) ;
			_cs.Add( 29171, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3841 ) ;
			_cs.Add( 29172, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1815 ) ;
			_cs.Add( 29177, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1806 ) ;
			_cs.Add( 29178, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1808 ) ;
			_cs.Add( 29179, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1810 ) ;
			_cs.Add( 29180, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1812 ) ;
			_cs.Add( 29181, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1814 ) ;
			_cs.Add( 29182, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1816 ) ;
			_cs.Add( 29183, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1817 ) ;
			_cs.Add( 29184, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1818 ) ;
			_cs.Add( 29185, "", 4291, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1819 ) ;
			_cs.Add( 29187, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3831 ) ;
			_cs.Add( 29188, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3833 ) ;
			_cs.Add( 29189, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3835 ) ;
			_cs.Add( 29190, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3840 ) ;
			_cs.Add( 29191, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1814 ) ;
			_cs.Add( 29192, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1816 ) ;
			_cs.Add( 29193, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3445 ) ;
			_cs.Add( 29194, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3446 ) ;
			_cs.Add( 29195, "", 4618, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3447 ) ;
			_cs.Add( 29738, "", 4297, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1848 ) ;
			_cs.Add( 29739, "", 4297, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1849 ) ;
			_cs.Add( 29871, "", 4298, 9042, 9815,
			         projectionParams( 0d, 0d, 590476.87146304, 442857.653094361,
			                           0d, 0d, 0d, 0, 0.99984,
			                           115d, 4d, 53.3158204722222, 0d, 0d, 0d, 0d, 0d, 0d, 53.1301023611111 ),
			         false, 1362 ) ;
			_cs.Add( 29872, "", 4298, 9041, 9815,
			         projectionParams( 0d, 0d, 590476.872743198, 442857.654557398,
			                           0d, 0d, 0d, 0, 0.99984,
			                           115d, 4d, 53.3158204722222, 0d, 0d, 0d, 0d, 0d, 0d, 53.1301023611111 ),
			         false, 3977 ) ;
			_cs.Add( 29873, "", 4298, 9001, 9815,
			         projectionParams( 0d, 0d, 590476.87, 442857.65,
			                           0d, 0d, 0d, 0, 0.99984,
			                           115d, 4d, 53.3158204722222, 0d, 0d, 0d, 0d, 0d, 0d, 53.1301023611111 ),
			         false, 1362 ) ;
			_cs.Add( 30161, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129.5, 33d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1854 ) ;
			_cs.Add( 30162, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131d, 33d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1855 ) ;
			_cs.Add( 30163, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 132.166666666667, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1856 ) ;
			_cs.Add( 30164, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 133.5, 33d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1857 ) ;
			_cs.Add( 30165, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 134.333333333333, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1858 ) ;
			_cs.Add( 30166, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 136d, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1859 ) ;
			_cs.Add( 30167, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 137.166666666667, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1860 ) ;
			_cs.Add( 30168, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 138.5, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1861 ) ;
			_cs.Add( 30169, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 139.833333333333, 36d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1862 ) ;
			_cs.Add( 30170, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 140.833333333333, 40d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1863 ) ;
			_cs.Add( 30171, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 140.25, 44d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1864 ) ;
			_cs.Add( 30172, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 142.25, 44d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1865 ) ;
			_cs.Add( 30173, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 144.25, 44d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1866 ) ;
			_cs.Add( 30174, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 142d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1867 ) ;
			_cs.Add( 30175, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 127.5, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1868 ) ;
			_cs.Add( 30176, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 124d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1869 ) ;
			_cs.Add( 30177, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 131d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1870 ) ;
			_cs.Add( 30178, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 136d, 20d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1871 ) ;
			_cs.Add( 30179, "", 4301, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 154d, 26d, 0d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1872 ) ;
			_cs.Add( 30491, "", 4304, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 2.7, 36d, 500000d, 300000d,
			                           0d, 0d, 0d, 0, 0.999625544,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1728 ) ;
			_cs.Add( 30492, "", 4304, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 2.7, 33.3, 500000d, 300000d,
			                           0d, 0d, 0d, 0, 0.999625769,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 4519 ) ;
			_cs.Add( 30791, "", 4307, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 2.7, 36d, 500135d, 300090d,
			                           0d, 0d, 0d, 0, 0.999625544,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1728 ) ;
			_cs.Add( 30792, "", 4307, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( 2.7, 33.3, 500135d, 300090d,
			                           0d, 0d, 0d, 0, 0.999625769,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1729 ) ;
			_cs.Add( 30800, "", 4308, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15.8082777777778, 0d, 1500000d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1225 ) ;
			_cs.Add( 31028, "", 4310, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1207 ) ;
		}

		private static void addProjectedSystems31121To32081( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 31121, "", 4311, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1222 ) ;
			_cs.Add( 31251, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 10.3333333333333, 0d, 0d, -5000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1706 ) ;
			_cs.Add( 31252, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 13.3333333333333, 0d, 0d, -5000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1707 ) ;
			_cs.Add( 31253, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 16.3333333333333, 0d, 0d, -5000000d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1708 ) ;
			_cs.Add( 31275, "", 4312, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 5500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1709 ) ;
			_cs.Add( 31276, "", 4312, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 18d, 0d, 6500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1710 ) ;
			_cs.Add( 31277, "", 4312, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1711 ) ;
			_cs.Add( 31278, "", 4312, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 7500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1712 ) ;
			_cs.Add( 31279, "", 4312, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 24d, 0d, 8500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1712 ) ;
			_cs.Add( 31281, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 10.3333333333333, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1706 ) ;
			_cs.Add( 31282, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 13.3333333333333, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1707 ) ;
			_cs.Add( 31283, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 16.3333333333333, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1708 ) ;
			_cs.Add( 31291, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 10.3333333333333, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1706 ) ;
			_cs.Add( 31292, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 13.3333333333333, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1708 ) ;
			_cs.Add( 31293, "", 4805, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 16.3333333333333, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1707 ) ;
			_cs.Add( 31370, "", 4313, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 4.36748666666667, 90d, 150000.013, 5400088.438,
			                           51.1666672333333, 49.8333339, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1347 ) ;
			_cs.Add( 31600, "", 4316, 9001, 9809,
			         projectionParams( 25.3924658888889, 45.9, 500000d, 500000d,
			                           0d, 0d, 0d, 0, 0.9996667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3295 ) ;
			_cs.Add( 31700, "", 4317, 9001, 9809,
			         projectionParams( 25d, 46d, 500000d, 500000d,
			                           0d, 0d, 0d, 0, 0.99975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1197 ) ;
			_cs.Add( 31986, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1823 ) ;
			_cs.Add( 31987, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1825 ) ;
			_cs.Add( 31988, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1827 ) ;
			_cs.Add( 31989, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1829 ) ;
			_cs.Add( 31990, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1831 ) ;
			_cs.Add( 31991, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1833 ) ;
			_cs.Add( 31992, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3638 ) ;
			_cs.Add( 31993, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1826 ) ;
			_cs.Add( 31994, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1828 ) ;
			_cs.Add( 31995, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1830 ) ;
			_cs.Add( 31996, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1832 ) ;
			_cs.Add( 31997, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1834 ) ;
			_cs.Add( 31998, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1835 ) ;
			_cs.Add( 31999, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1836 ) ;
			_cs.Add( 32000, "", 4170, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1837 ) ;
			_cs.Add( 32001, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 47d, 609601.219202438, 0d,
			                           48.7166666666667, 47.85, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2211 ) ;
			_cs.Add( 32002, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 45.8333333333333, 609601.219202438, 0d,
			                           47.8833333333333, 46.45, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2210 ) ;
			_cs.Add( 32003, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 44d, 609601.219202438, 0d,
			                           46.4, 44.8666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2212 ) ;
			_cs.Add( 32005, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 41.3333333333333, 609601.219202438, 0d,
			                           41.85, 42.8166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2221 ) ;
			_cs.Add( 32006, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -99.5, 39.6666666666667, 609601.219202438, 0d,
			                           40.2833333333333, 41.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2222 ) ;
			_cs.Add( 32007, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.583333333333, 34.75, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2224 ) ;
			_cs.Add( 32008, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -116.666666666667, 34.75, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2223 ) ;
			_cs.Add( 32009, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -118.583333333333, 34.75, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2225 ) ;
			_cs.Add( 32010, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.6666666666667, 42.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1398 ) ;
			_cs.Add( 32011, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.6666666666667, 38.8333333333333, 609601.219202438, 0d,
			                           0d, 0d, 0d, 0, 0.999975,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1399 ) ;
			_cs.Add( 32012, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -104.333333333333, 31d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2228 ) ;
			_cs.Add( 32013, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -106.25, 31d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2229 ) ;
			_cs.Add( 32014, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.833333333333, 31d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999916667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2230 ) ;
			_cs.Add( 32015, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.3333333333333, 40d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2234 ) ;
			_cs.Add( 32016, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5833333333333, 40d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2233 ) ;
			_cs.Add( 32017, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -78.5833333333333, 40d, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2236 ) ;
			_cs.Add( 32018, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.5, 304800.609601219, 0d,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
			_cs.Add( 32019, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.219202438, 0d,
			                           34.3333333333333, 36.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 32020, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 47d, 609601.219202438, 0d,
			                           47.4333333333333, 48.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2237 ) ;
			_cs.Add( 32021, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 45.6666666666667, 609601.219202438, 0d,
			                           46.1833333333333, 47.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2238 ) ;
			_cs.Add( 32022, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 39.6666666666667, 609601.219202438, 0d,
			                           40.4333333333333, 41.7, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2239 ) ;
			_cs.Add( 32023, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 38d, 609601.219202438, 0d,
			                           38.7333333333333, 40.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2240 ) ;
			_cs.Add( 32024, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 35d, 609601.219202438, 0d,
			                           35.5666666666667, 36.7666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2241 ) ;
			_cs.Add( 32025, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 33.3333333333333, 609601.219202438, 0d,
			                           33.9333333333333, 35.2333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2242 ) ;
			_cs.Add( 32026, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 43.6666666666667, 609601.219202438, 0d,
			                           44.3333333333333, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2243 ) ;
			_cs.Add( 32027, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.6666666666667, 609601.219202438, 0d,
			                           42.3333333333333, 44d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2244 ) ;
			_cs.Add( 32028, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 40.1666666666667, 609601.219202438, 0d,
			                           40.8833333333333, 41.95, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2245 ) ;
			_cs.Add( 32029, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 609601.219202438, 0d,
			                           39.9333333333333, 40.8, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 32030, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.5, 41.0833333333333, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.9999938,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1408 ) ;
			_cs.Add( 32031, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 33d, 609601.219202438, 0d,
			                           33.7666666666667, 34.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2247 ) ;
			_cs.Add( 32033, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 31.8333333333333, 609601.219202438, 0d,
			                           32.3333333333333, 33.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2248 ) ;
			_cs.Add( 32034, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 43.8333333333333, 609601.219202438, 0d,
			                           44.4166666666667, 45.6833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 32035, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 609601.219202438, 0d,
			                           42.8333333333333, 44.4, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2250 ) ;
			_cs.Add( 32036, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.6666666666667, 30480.0609601219, 0d,
			                           35.25, 36.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 32037, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -101.5, 34d, 609601.219202438, 0d,
			                           34.65, 36.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2253 ) ;
			_cs.Add( 32038, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -97.5, 31.6666666666667, 609601.219202438, 0d,
			                           32.1333333333333, 33.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2254 ) ;
			_cs.Add( 32039, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 29.6666666666667, 609601.219202438, 0d,
			                           30.1166666666667, 31.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2252 ) ;
			_cs.Add( 32040, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -99d, 27.8333333333333, 609601.219202438, 0d,
			                           28.3833333333333, 30.2833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2256 ) ;
			_cs.Add( 32041, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 25.6666666666667, 609601.219202438, 0d,
			                           26.1666666666667, 27.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2255 ) ;
			_cs.Add( 32042, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 609601.219202438, 0d,
			                           40.7166666666667, 41.7833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 32043, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 609601.219202438, 0d,
			                           39.0166666666667, 40.65, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 32044, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 609601.219202438, 0d,
			                           37.2166666666667, 38.35, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 32045, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -72.5, 42.5, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999964286,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1414 ) ;
			_cs.Add( 32046, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 37.6666666666667, 609601.219202438, 0d,
			                           38.0333333333333, 39.2, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2260 ) ;
			_cs.Add( 32047, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 36.3333333333333, 609601.219202438, 0d,
			                           36.7666666666667, 37.9666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2261 ) ;
			_cs.Add( 32048, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.833333333333, 47d, 609601.219202438, 0d,
			                           47.5, 48.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2262 ) ;
			_cs.Add( 32049, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 45.3333333333333, 609601.219202438, 0d,
			                           45.8333333333333, 47.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2263 ) ;
			_cs.Add( 32050, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 38.5, 609601.219202438, 0d,
			                           39d, 40.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2264 ) ;
			_cs.Add( 32051, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 37d, 609601.219202438, 0d,
			                           37.4833333333333, 38.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2265 ) ;
			_cs.Add( 32052, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 45.1666666666667, 609601.219202438, 0d,
			                           45.5666666666667, 46.7666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2267 ) ;
			_cs.Add( 32053, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 43.8333333333333, 609601.219202438, 0d,
			                           44.25, 45.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2266 ) ;
			_cs.Add( 32054, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 42d, 609601.219202438, 0d,
			                           42.7333333333333, 44.0666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2268 ) ;
			_cs.Add( 32055, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -105.166666666667, 40.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2269 ) ;
			_cs.Add( 32056, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.333333333333, 40.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2270 ) ;
			_cs.Add( 32057, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -108.75, 40.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2272 ) ;
			_cs.Add( 32058, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.083333333333, 40.6666666666667, 152400.30480061, 0d,
			                           0d, 0d, 0d, 0, 0.999941177,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2271 ) ;
			_cs.Add( 32061, "", 4267, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -90.3333333333333, 16.8166666666667, 500000d, 292209.579,
			                           0d, 0d, 0d, 0, 0.99992226,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2120 ) ;
			_cs.Add( 32062, "", 4267, 9001, CSPROJ_Lambert_Conformal_Conic_1SP,
			         projectionParams( -90.3333333333333, 14.9, 500000d, 325992.681,
			                           0d, 0d, 0d, 0, 0.99989906,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2121 ) ;
			_cs.Add( 32064, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3637 ) ;
			_cs.Add( 32065, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3640 ) ;
			_cs.Add( 32066, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3641 ) ;
			_cs.Add( 32067, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3642 ) ;
			_cs.Add( 32074, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2171 ) ;
			_cs.Add( 32075, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2172 ) ;
			_cs.Add( 32076, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2173 ) ;
			_cs.Add( 32077, "", 4267, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2174 ) ;
			_cs.Add( 32081, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -53d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2226 ) ;
		}

		private static void addProjectedSystems32082To32216( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 32082, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -56d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2227 ) ;
			_cs.Add( 32083, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -58.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2275 ) ;
			_cs.Add( 32084, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -61.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3875 ) ;
			_cs.Add( 32085, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -64.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3865 ) ;
			_cs.Add( 32086, "", 4267, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3880 ) ;
			_cs.Add( 32098, "", 4267, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -68.5, 44d, 0d, 0d,
			                           60d, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1368 ) ;
			_cs.Add( 32099, "", 4267, 9003, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 25.6666666666667, 609601.219202438, 0d,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1387 ) ;
			_cs.Add( 32100, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -109.5, 44.25, 600000d, 0d,
			                           49d, 45d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1395 ) ;
			_cs.Add( 32104, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 39.8333333333333, 500000d, 0d,
			                           43d, 40d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1396 ) ;
			_cs.Add( 32107, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -115.583333333333, 34.75, 200000d, 8000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2224 ) ;
			_cs.Add( 32108, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -116.666666666667, 34.75, 500000d, 6000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2223 ) ;
			_cs.Add( 32109, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -118.583333333333, 34.75, 800000d, 4000000d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2225 ) ;
			_cs.Add( 32110, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.6666666666667, 42.5, 300000d, 0d,
			                           0d, 0d, 0d, 0, 0.999966667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1398 ) ;
			_cs.Add( 32111, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1399 ) ;
			_cs.Add( 32112, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -104.333333333333, 31d, 165000d, 0d,
			                           0d, 0d, 0d, 0, 0.999909091,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2228 ) ;
			_cs.Add( 32113, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -106.25, 31d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2231 ) ;
			_cs.Add( 32114, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.833333333333, 31d, 830000d, 0d,
			                           0d, 0d, 0d, 0, 0.999916667,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2232 ) ;
			_cs.Add( 32115, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -74.5, 38.8333333333333, 150000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2234 ) ;
			_cs.Add( 32116, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5833333333333, 40d, 250000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2233 ) ;
			_cs.Add( 32117, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -78.5833333333333, 40d, 350000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2236 ) ;
			_cs.Add( 32118, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -74d, 40.1666666666667, 300000d, 0d,
			                           41.0333333333333, 40.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2235 ) ;
			_cs.Add( 32119, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79d, 33.75, 609601.22, 0d,
			                           36.1666666666667, 34.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1402 ) ;
			_cs.Add( 32120, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 47d, 600000d, 0d,
			                           48.7333333333333, 47.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2237 ) ;
			_cs.Add( 32121, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.5, 45.6666666666667, 600000d, 0d,
			                           47.4833333333333, 46.1833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2238 ) ;
			_cs.Add( 32122, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 39.6666666666667, 600000d, 0d,
			                           41.7, 40.4333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2239 ) ;
			_cs.Add( 32123, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -82.5, 38d, 600000d, 0d,
			                           40.0333333333333, 38.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2240 ) ;
			_cs.Add( 32124, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 35d, 600000d, 0d,
			                           36.7666666666667, 35.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2241 ) ;
			_cs.Add( 32125, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98d, 33.3333333333333, 600000d, 0d,
			                           35.2333333333333, 33.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2242 ) ;
			_cs.Add( 32126, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 43.6666666666667, 2500000d, 0d,
			                           46d, 44.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2243 ) ;
			_cs.Add( 32127, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 41.6666666666667, 1500000d, 0d,
			                           44d, 42.3333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2244 ) ;
			_cs.Add( 32128, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 40.1666666666667, 600000d, 0d,
			                           41.95, 40.8833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2245 ) ;
			_cs.Add( 32129, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -77.75, 39.3333333333333, 600000d, 0d,
			                           40.9666666666667, 39.9333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2246 ) ;
			_cs.Add( 32130, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -71.5, 41.0833333333333, 100000d, 0d,
			                           0d, 0d, 0d, 0, 0.99999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1408 ) ;
			_cs.Add( 32133, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 31.8333333333333, 609600d, 0d,
			                           34.8333333333333, 32.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1409 ) ;
			_cs.Add( 32134, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100d, 43.8333333333333, 600000d, 0d,
			                           45.6833333333333, 44.4166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2249 ) ;
			_cs.Add( 32135, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 42.3333333333333, 600000d, 0d,
			                           44.4, 42.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2250 ) ;
			_cs.Add( 32136, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -86d, 34.3333333333333, 600000d, 0d,
			                           36.4166666666667, 35.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1411 ) ;
			_cs.Add( 32137, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -101.5, 34d, 200000d, 1000000d,
			                           36.1833333333333, 34.65, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2253 ) ;
			_cs.Add( 32138, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 31.6666666666667, 600000d, 2000000d,
			                           33.9666666666667, 32.1333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2254 ) ;
			_cs.Add( 32139, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -100.333333333333, 29.6666666666667, 700000d, 3000000d,
			                           31.8833333333333, 30.1166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2252 ) ;
			_cs.Add( 32140, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -99d, 27.8333333333333, 600000d, 4000000d,
			                           30.2833333333333, 28.3833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2527 ) ;
			_cs.Add( 32141, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -98.5, 25.6666666666667, 300000d, 5000000d,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2528 ) ;
			_cs.Add( 32142, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 40.3333333333333, 500000d, 1000000d,
			                           41.7833333333333, 40.7166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2258 ) ;
			_cs.Add( 32143, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 38.3333333333333, 500000d, 2000000d,
			                           40.65, 39.0166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2257 ) ;
			_cs.Add( 32144, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -111.5, 36.6666666666667, 500000d, 3000000d,
			                           38.35, 37.2166666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2259 ) ;
			_cs.Add( 32145, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -72.5, 42.5, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.999964286,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1414 ) ;
			_cs.Add( 32146, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 37.6666666666667, 3500000d, 2000000d,
			                           39.2, 38.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2260 ) ;
			_cs.Add( 32147, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -78.5, 36.3333333333333, 3500000d, 1000000d,
			                           37.9666666666667, 36.7666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2261 ) ;
			_cs.Add( 32148, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.833333333333, 47d, 500000d, 0d,
			                           48.7333333333333, 47.5, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2273 ) ;
			_cs.Add( 32149, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -120.5, 45.3333333333333, 500000d, 0d,
			                           47.3333333333333, 45.8333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2274 ) ;
			_cs.Add( 32150, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -79.5, 38.5, 600000d, 0d,
			                           40.25, 39d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2264 ) ;
			_cs.Add( 32151, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -81d, 37d, 600000d, 0d,
			                           38.8833333333333, 37.4833333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2265 ) ;
			_cs.Add( 32152, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 45.1666666666667, 600000d, 0d,
			                           46.7666666666667, 45.5666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2267 ) ;
			_cs.Add( 32153, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 43.8333333333333, 600000d, 0d,
			                           45.5, 44.25, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2266 ) ;
			_cs.Add( 32154, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -90d, 42d, 600000d, 0d,
			                           44.0666666666667, 42.7333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2268 ) ;
			_cs.Add( 32155, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105.166666666667, 40.5, 200000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2269 ) ;
			_cs.Add( 32156, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -107.333333333333, 40.5, 400000d, 100000d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2270 ) ;
			_cs.Add( 32157, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -108.75, 40.5, 600000d, 0d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2272 ) ;
			_cs.Add( 32158, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -110.083333333333, 40.5, 800000d, 100000d,
			                           0d, 0d, 0d, 0, 0.9999375,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2271 ) ;
			_cs.Add( 32161, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -66.4333333333333, 17.8333333333333, 200000d, 200000d,
			                           18.4333333333333, 18.0333333333333, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2251 ) ;
			_cs.Add( 32164, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3637 ) ;
			_cs.Add( 32165, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3640 ) ;
			_cs.Add( 32166, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3641 ) ;
			_cs.Add( 32167, "", 4269, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3642 ) ;
			_cs.Add( 32180, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -55.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1420 ) ;
			_cs.Add( 32181, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -53d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2226 ) ;
			_cs.Add( 32182, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -56d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2227 ) ;
			_cs.Add( 32183, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -58.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2290 ) ;
			_cs.Add( 32184, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -61.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2276 ) ;
			_cs.Add( 32185, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -64.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2277 ) ;
			_cs.Add( 32186, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -67.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2278 ) ;
			_cs.Add( 32187, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -70.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1425 ) ;
			_cs.Add( 32188, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -73.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2279 ) ;
			_cs.Add( 32189, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -76.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2280 ) ;
			_cs.Add( 32190, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -79.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2281 ) ;
			_cs.Add( 32191, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -82.5, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1432 ) ;
			_cs.Add( 32192, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1433 ) ;
			_cs.Add( 32193, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -84d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1434 ) ;
			_cs.Add( 32194, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1435 ) ;
			_cs.Add( 32195, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -90d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1436 ) ;
			_cs.Add( 32196, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1437 ) ;
			_cs.Add( 32197, "", 4269, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -96d, 0d, 304800d, 0d,
			                           0d, 0d, 0d, 0, 0.9999,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1438 ) ;
			_cs.Add( 32198, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -68.5, 44d, 0d, 0d,
			                           60d, 46d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1368 ) ;
			_cs.Add( 32199, "", 4269, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -91.3333333333333, 25.5, 1000000d, 0d,
			                           27.8333333333333, 26.1666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1387 ) ;
			_cs.Add( 32201, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1873 ) ;
			_cs.Add( 32202, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1875 ) ;
			_cs.Add( 32203, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1877 ) ;
			_cs.Add( 32204, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1879 ) ;
			_cs.Add( 32205, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1881 ) ;
			_cs.Add( 32206, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1883 ) ;
			_cs.Add( 32207, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1885 ) ;
			_cs.Add( 32208, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1887 ) ;
			_cs.Add( 32209, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1889 ) ;
			_cs.Add( 32210, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1891 ) ;
			_cs.Add( 32211, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1893 ) ;
			_cs.Add( 32212, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1895 ) ;
			_cs.Add( 32213, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1897 ) ;
			_cs.Add( 32214, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1899 ) ;
			_cs.Add( 32215, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1901 ) ;
			_cs.Add( 32216, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1903 ) ;
		}

		private static void addProjectedSystems32217To32356( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 32217, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1905 ) ;
			_cs.Add( 32218, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1907 ) ;
			_cs.Add( 32219, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1909 ) ;
			_cs.Add( 32220, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1911 ) ;
			_cs.Add( 32221, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1913 ) ;
			_cs.Add( 32222, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1915 ) ;
			_cs.Add( 32223, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1917 ) ;
			_cs.Add( 32224, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1919 ) ;
			_cs.Add( 32225, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1921 ) ;
			_cs.Add( 32226, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1923 ) ;
			_cs.Add( 32227, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1925 ) ;
			_cs.Add( 32228, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1927 ) ;
			_cs.Add( 32229, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1929 ) ;
			_cs.Add( 32230, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1931 ) ;
			_cs.Add( 32231, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1933 ) ;
			_cs.Add( 32232, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1935 ) ;
			_cs.Add( 32233, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1937 ) ;
			_cs.Add( 32234, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1939 ) ;
			_cs.Add( 32235, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1941 ) ;
			_cs.Add( 32236, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1943 ) ;
			_cs.Add( 32237, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1945 ) ;
			_cs.Add( 32238, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1947 ) ;
			_cs.Add( 32239, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1949 ) ;
			_cs.Add( 32240, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1951 ) ;
			_cs.Add( 32241, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1953 ) ;
			_cs.Add( 32242, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1955 ) ;
			_cs.Add( 32243, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1957 ) ;
			_cs.Add( 32244, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1959 ) ;
			_cs.Add( 32245, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1961 ) ;
			_cs.Add( 32246, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1963 ) ;
			_cs.Add( 32247, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1965 ) ;
			_cs.Add( 32248, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1967 ) ;
			_cs.Add( 32249, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1969 ) ;
			_cs.Add( 32250, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1971 ) ;
			_cs.Add( 32251, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1973 ) ;
			_cs.Add( 32252, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1975 ) ;
			_cs.Add( 32253, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1977 ) ;
			_cs.Add( 32254, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1979 ) ;
			_cs.Add( 32255, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1981 ) ;
			_cs.Add( 32256, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1983 ) ;
			_cs.Add( 32257, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1985 ) ;
			_cs.Add( 32258, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1987 ) ;
			_cs.Add( 32259, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1989 ) ;
			_cs.Add( 32260, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1991 ) ;
			_cs.Add( 32301, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1874 ) ;
			_cs.Add( 32302, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1876 ) ;
			_cs.Add( 32303, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1878 ) ;
			_cs.Add( 32304, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1880 ) ;
			_cs.Add( 32305, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1882 ) ;
			_cs.Add( 32306, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1884 ) ;
			_cs.Add( 32307, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1886 ) ;
			_cs.Add( 32308, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1888 ) ;
			_cs.Add( 32309, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1890 ) ;
			_cs.Add( 32310, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1892 ) ;
			_cs.Add( 32311, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1894 ) ;
			_cs.Add( 32312, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1896 ) ;
			_cs.Add( 32313, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1898 ) ;
			_cs.Add( 32314, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1900 ) ;
			_cs.Add( 32315, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1902 ) ;
			_cs.Add( 32316, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1904 ) ;
			_cs.Add( 32317, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1906 ) ;
			_cs.Add( 32318, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1908 ) ;
			_cs.Add( 32319, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1910 ) ;
			_cs.Add( 32320, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1912 ) ;
			_cs.Add( 32321, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1914 ) ;
			_cs.Add( 32322, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1916 ) ;
			_cs.Add( 32323, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1918 ) ;
			_cs.Add( 32324, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1920 ) ;
			_cs.Add( 32325, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1922 ) ;
			_cs.Add( 32326, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -27d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1924 ) ;
			_cs.Add( 32327, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -21d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1926 ) ;
			_cs.Add( 32328, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1928 ) ;
			_cs.Add( 32329, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1930 ) ;
			_cs.Add( 32330, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -3d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1932 ) ;
			_cs.Add( 32331, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1934 ) ;
			_cs.Add( 32332, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1936 ) ;
			_cs.Add( 32333, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1938 ) ;
			_cs.Add( 32334, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1940 ) ;
			_cs.Add( 32335, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1942 ) ;
			_cs.Add( 32336, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1944 ) ;
			_cs.Add( 32337, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1946 ) ;
			_cs.Add( 32338, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1948 ) ;
			_cs.Add( 32339, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1950 ) ;
			_cs.Add( 32340, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1952 ) ;
			_cs.Add( 32341, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1954 ) ;
			_cs.Add( 32342, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1956 ) ;
			_cs.Add( 32343, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1958 ) ;
			_cs.Add( 32344, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1960 ) ;
			_cs.Add( 32345, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1962 ) ;
			_cs.Add( 32346, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1964 ) ;
			_cs.Add( 32347, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1966 ) ;
			_cs.Add( 32348, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1968 ) ;
			_cs.Add( 32349, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1970 ) ;
			_cs.Add( 32350, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1972 ) ;
			_cs.Add( 32351, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1974 ) ;
			_cs.Add( 32352, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1976 ) ;
			_cs.Add( 32353, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1978 ) ;
			_cs.Add( 32354, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1980 ) ;
			_cs.Add( 32355, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1982 ) ;
			_cs.Add( 32356, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1984 ) ;
		}

		private static void addProjectedSystems32357To32360( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 32357, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1986 ) ;
			_cs.Add( 32358, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1988 ) ;
			_cs.Add( 32359, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1990 ) ;
			_cs.Add( 32360, "", 4322, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1992 ) ;
		}

		private static void addProjectedSystems32606To32739( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 32606, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2010 ) ;
			_cs.Add( 32607, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2012 ) ;
			_cs.Add( 32608, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2014 ) ;
			_cs.Add( 32609, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2016 ) ;
			_cs.Add( 32610, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2018 ) ;
			_cs.Add( 32611, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2020 ) ;
			_cs.Add( 32612, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2022 ) ;
			_cs.Add( 32613, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2024 ) ;
			_cs.Add( 32614, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2026 ) ;
			_cs.Add( 32615, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2028 ) ;
			_cs.Add( 32616, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2030 ) ;
			_cs.Add( 32617, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2032 ) ;
			_cs.Add( 32618, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2034 ) ;
			_cs.Add( 32619, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2036 ) ;
			_cs.Add( 32620, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2038 ) ;
			_cs.Add( 32621, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2040 ) ;
			_cs.Add( 32622, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2042 ) ;
			_cs.Add( 32623, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2044 ) ;
			_cs.Add( 32624, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2046 ) ;
			_cs.Add( 32625, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2048 ) ;
			_cs.Add( 32626, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2050 ) ;
			_cs.Add( 32627, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2052 ) ;
			_cs.Add( 32628, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2054 ) ;
			_cs.Add( 32629, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2056 ) ;
			_cs.Add( 32630, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2058 ) ;
			_cs.Add( 32631, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2060 ) ;
			_cs.Add( 32632, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2062 ) ;
			_cs.Add( 32633, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2064 ) ;
			_cs.Add( 32634, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2066 ) ;
			_cs.Add( 32635, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2068 ) ;
			_cs.Add( 32636, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2070 ) ;
			_cs.Add( 32637, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2072 ) ;
			_cs.Add( 32638, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2074 ) ;
			_cs.Add( 32639, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2076 ) ;
			_cs.Add( 32640, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2078 ) ;
			_cs.Add( 32641, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2080 ) ;
			_cs.Add( 32642, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2082 ) ;
			_cs.Add( 32643, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2084 ) ;
			_cs.Add( 32644, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2086 ) ;
			_cs.Add( 32645, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2088 ) ;
			_cs.Add( 32646, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2090 ) ;
			_cs.Add( 32647, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2092 ) ;
			_cs.Add( 32648, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2094 ) ;
			_cs.Add( 32649, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2096 ) ;
			_cs.Add( 32650, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2098 ) ;
			_cs.Add( 32651, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2100 ) ;
			_cs.Add( 32652, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2102 ) ;
			_cs.Add( 32653, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2104 ) ;
			_cs.Add( 32654, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2106 ) ;
			_cs.Add( 32655, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2108 ) ;
			_cs.Add( 32656, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2110 ) ;
			_cs.Add( 32657, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2112 ) ;
			_cs.Add( 32658, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2114 ) ;
			_cs.Add( 32659, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2116 ) ;
			_cs.Add( 32660, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2118 ) ;
			_cs.Add( 32661, "", GIS_EPSG_WGS84, 9001, 9810,
			         projectionParams( 0d, 90d, 2000000d, 2000000d,
			                           0d, 0d, 0d, 0, 0.994,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1996 ) ;
			_cs.Add( 32662, "", GIS_EPSG_WGS84, 9001, CSPROJ_Plate_Carree,
			         projectionParams( 0d, 0d, 0d, 0d,
			                           0d, 0d, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1262 ) ;
			_cs.Add( 32664, "", GIS_EPSG_WGS84, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2171 ) ;
			_cs.Add( 32665, "", GIS_EPSG_WGS84, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2172 ) ;
			_cs.Add( 32666, "", GIS_EPSG_WGS84, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2173 ) ;
			_cs.Add( 32667, "", GIS_EPSG_WGS84, 9003, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000.001016002, 0d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2174 ) ;
			_cs.Add( 32701, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -177d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2001 ) ;
			_cs.Add( 32702, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2003 ) ;
			_cs.Add( 32703, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2005 ) ;
			_cs.Add( 32704, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2007 ) ;
			_cs.Add( 32705, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2009 ) ;
			_cs.Add( 32706, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2011 ) ;
			_cs.Add( 32707, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2013 ) ;
			_cs.Add( 32708, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2015 ) ;
			_cs.Add( 32709, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2017 ) ;
			_cs.Add( 32710, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2019 ) ;
			_cs.Add( 32711, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2021 ) ;
			_cs.Add( 32712, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2023 ) ;
			_cs.Add( 32713, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2025 ) ;
			_cs.Add( 32714, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -99d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2027 ) ;
			_cs.Add( 32715, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -93d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2029 ) ;
			_cs.Add( 32716, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -87d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2031 ) ;
			_cs.Add( 32717, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2033 ) ;
			_cs.Add( 32718, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2035 ) ;
			_cs.Add( 32719, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2037 ) ;
			_cs.Add( 32720, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2039 ) ;
			_cs.Add( 32721, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2041 ) ;
			_cs.Add( 32722, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2043 ) ;
			_cs.Add( 32723, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2045 ) ;
			_cs.Add( 32724, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2047 ) ;
			_cs.Add( 32725, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2049 ) ;
			_cs.Add( 32726, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -27d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2051 ) ;
			_cs.Add( 32727, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -21d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2053 ) ;
			_cs.Add( 32728, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -15d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2055 ) ;
			_cs.Add( 32729, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -9d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2057 ) ;
			_cs.Add( 32730, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( -3d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2059 ) ;
			_cs.Add( 32731, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 3d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2061 ) ;
			_cs.Add( 32732, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 9d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2063 ) ;
			_cs.Add( 32733, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 15d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2065 ) ;
			_cs.Add( 32734, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 21d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2067 ) ;
			_cs.Add( 32735, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 27d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2069 ) ;
			_cs.Add( 32736, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 33d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2071 ) ;
			_cs.Add( 32737, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 39d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2073 ) ;
			_cs.Add( 32738, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 45d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2075 ) ;
			_cs.Add( 32739, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 51d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2077 ) ;
		}

		private static void addProjectedSystems32740To32766( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			_cs.Add( 32740, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 57d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2079 ) ;
			_cs.Add( 32741, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 63d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2081 ) ;
			_cs.Add( 32742, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 69d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2083 ) ;
			_cs.Add( 32743, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 75d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2085 ) ;
			_cs.Add( 32744, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 81d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2087 ) ;
			_cs.Add( 32745, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 87d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2089 ) ;
			_cs.Add( 32746, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 93d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2091 ) ;
			_cs.Add( 32747, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 99d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2093 ) ;
			_cs.Add( 32748, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 105d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2095 ) ;
			_cs.Add( 32749, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 111d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2097 ) ;
			_cs.Add( 32750, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 117d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2099 ) ;
			_cs.Add( 32751, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 123d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2101 ) ;
			_cs.Add( 32752, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 129d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2103 ) ;
			_cs.Add( 32753, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 135d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2105 ) ;
			_cs.Add( 32754, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 141d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2107 ) ;
			_cs.Add( 32755, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 147d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2109 ) ;
			_cs.Add( 32756, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 153d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2111 ) ;
			_cs.Add( 32757, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 159d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2113 ) ;
			_cs.Add( 32758, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 165d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2115 ) ;
			_cs.Add( 32759, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 171d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2117 ) ;
			_cs.Add( 32760, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 177d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 2119 ) ;
			_cs.Add( 32761, "", GIS_EPSG_WGS84, 9001, 9810,
			         projectionParams( 0d, -90d, 2000000d, 2000000d,
			                           0d, 0d, 0d, 0, 0.994,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1997 ) ;
			_cs.Add( 32766, "", GIS_EPSG_WGS84, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( 36d, 0d, 500000d, 10000000d,
			                           0d, 0d, 0d, 0, 0.9996,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1726 ) ;
		}
	}
}

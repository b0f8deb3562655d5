/*
 * Registers name aliases for projected coordinate system codes in the range 3374 to 3489 on a list
 * passed in by the caller. A single private static method in a partial class makes one AddAlias
 * call per entry. Each call pairs a '|'-joined string of name forms with the numeric code those
 * names should map to. The method keeps no state of its own and works only through its list
 * argument, so the caller decides when the aliases are loaded and into which list.
 */
namespace LorlaRel.NDK
{
    public static partial class __Global
    {


        /// <summary>
        /// Every call passes -1 as the first argument and differs only in the alias string and the
        /// trailing code. The calls are written in ascending code order, so a missing or duplicated
        /// code shows up when scanning the numbers.
        /// </summary>
        private static void AddProjectedCsAliases3374( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {
            // Each string starts with four forms of the same code: the plain prefix-and-number
            // form, the colon form, the slash form with 0 in the middle, and the OGC:1.3 form.
            // This entry and the next add two more names after those four: a bare number that
            // differs from the entry's own code, and an ELLIPSE[...] token. Those extra names are
            // tied to 3374 and 3375 respectively.
            _cs.AddAlias(-1,  "EPSG3374|EPSG:3374|EPSG/0/3374|OGC:1.3:3374|2056|ELLIPSE[β-ETRS89(GRS80)]", 3374 );
            _cs.AddAlias(-1,  "EPSG3375|EPSG:3375|EPSG/0/3375|OGC:1.3:3375|3058|ELLIPSE[β-ETRS89(GRS80)]", 3375 );
            // From here on, most entries carry only the four standard forms. A new code should
            // follow this pattern and use the same number in all four forms and in the last
            // argument; for example, 3376 appears five times in this call.
            _cs.AddAlias(-1,  "EPSG3376|EPSG:3376|EPSG/0/3376|OGC:1.3:3376", 3376 );
            _cs.AddAlias(-1,  "EPSG3377|EPSG:3377|EPSG/0/3377|OGC:1.3:3377", 3377 );
            _cs.AddAlias(-1,  "EPSG3378|EPSG:3378|EPSG/0/3378|OGC:1.3:3378", 3378 );
            _cs.AddAlias(-1,  "EPSG3379|EPSG:3379|EPSG/0/3379|OGC:1.3:3379", 3379 );
            _cs.AddAlias(-1,  "EPSG3380|EPSG:3380|EPSG/0/3380|OGC:1.3:3380", 3380 );
            _cs.AddAlias(-1,  "EPSG3381|EPSG:3381|EPSG/0/3381|OGC:1.3:3381", 3381 );
            _cs.AddAlias(-1,  "EPSG3382|EPSG:3382|EPSG/0/3382|OGC:1.3:3382", 3382 );
            _cs.AddAlias(-1,  "EPSG3383|EPSG:3383|EPSG/0/3383|OGC:1.3:3383", 3383 );
            _cs.AddAlias(-1,  "EPSG3384|EPSG:3384|EPSG/0/3384|OGC:1.3:3384", 3384 );
            _cs.AddAlias(-1,  "EPSG3385|EPSG:3385|EPSG/0/3385|OGC:1.3:3385", 3385 );
            // The sequence jumps from 3385 to 3389, so 3386, 3387 and 3388 get no alias from this
            // method.
            _cs.AddAlias(-1,  "EPSG3389|EPSG:3389|EPSG/0/3389|OGC:1.3:3389", 3389 );
            _cs.AddAlias(-1,  "EPSG3390|EPSG:3390|EPSG/0/3390|OGC:1.3:3390", 3390 );
            _cs.AddAlias(-1,  "EPSG3391|EPSG:3391|EPSG/0/3391|OGC:1.3:3391", 3391 );
            _cs.AddAlias(-1,  "EPSG3392|EPSG:3392|EPSG/0/3392|OGC:1.3:3392", 3392 );
            _cs.AddAlias(-1,  "EPSG3393|EPSG:3393|EPSG/0/3393|OGC:1.3:3393", 3393 );
            // 3394 has no entry, so none of its name forms is registered here.
            _cs.AddAlias(-1,  "EPSG3395|EPSG:3395|EPSG/0/3395|OGC:1.3:3395", 3395 );
            _cs.AddAlias(-1,  "EPSG3396|EPSG:3396|EPSG/0/3396|OGC:1.3:3396", 3396 );
            _cs.AddAlias(-1,  "EPSG3397|EPSG:3397|EPSG/0/3397|OGC:1.3:3397", 3397 );
            _cs.AddAlias(-1,  "EPSG3398|EPSG:3398|EPSG/0/3398|OGC:1.3:3398", 3398 );
            _cs.AddAlias(-1,  "EPSG3399|EPSG:3399|EPSG/0/3399|OGC:1.3:3399", 3399 );
            _cs.AddAlias(-1,  "EPSG3400|EPSG:3400|EPSG/0/3400|OGC:1.3:3400", 3400 );
            _cs.AddAlias(-1,  "EPSG3401|EPSG:3401|EPSG/0/3401|OGC:1.3:3401", 3401 );
            _cs.AddAlias(-1,  "EPSG3402|EPSG:3402|EPSG/0/3402|OGC:1.3:3402", 3402 );
            _cs.AddAlias(-1,  "EPSG3403|EPSG:3403|EPSG/0/3403|OGC:1.3:3403", 3403 );
            _cs.AddAlias(-1,  "EPSG3404|EPSG:3404|EPSG/0/3404|OGC:1.3:3404", 3404 );
            // The sequence skips 3405 to 3412 and also 3414, so 3413 is the only code registered
            // between 3404 and 3415.
            _cs.AddAlias(-1,  "EPSG3413|EPSG:3413|EPSG/0/3413|OGC:1.3:3413", 3413 );
            _cs.AddAlias(-1,  "EPSG3415|EPSG:3415|EPSG/0/3415|OGC:1.3:3415", 3415 );
            _cs.AddAlias(-1,  "EPSG3416|EPSG:3416|EPSG/0/3416|OGC:1.3:3416", 3416 );
            _cs.AddAlias(-1,  "EPSG3417|EPSG:3417|EPSG/0/3417|OGC:1.3:3417", 3417 );
            _cs.AddAlias(-1,  "EPSG3418|EPSG:3418|EPSG/0/3418|OGC:1.3:3418", 3418 );
            _cs.AddAlias(-1,  "EPSG3419|EPSG:3419|EPSG/0/3419|OGC:1.3:3419", 3419 );
            _cs.AddAlias(-1,  "EPSG3420|EPSG:3420|EPSG/0/3420|OGC:1.3:3420", 3420 );
            _cs.AddAlias(-1,  "EPSG3421|EPSG:3421|EPSG/0/3421|OGC:1.3:3421", 3421 );
            _cs.AddAlias(-1,  "EPSG3422|EPSG:3422|EPSG/0/3422|OGC:1.3:3422", 3422 );
            _cs.AddAlias(-1,  "EPSG3423|EPSG:3423|EPSG/0/3423|OGC:1.3:3423", 3423 );
            _cs.AddAlias(-1,  "EPSG3424|EPSG:3424|EPSG/0/3424|OGC:1.3:3424", 3424 );
            _cs.AddAlias(-1,  "EPSG3425|EPSG:3425|EPSG/0/3425|OGC:1.3:3425", 3425 );
            _cs.AddAlias(-1,  "EPSG3426|EPSG:3426|EPSG/0/3426|OGC:1.3:3426", 3426 );
            _cs.AddAlias(-1,  "EPSG3427|EPSG:3427|EPSG/0/3427|OGC:1.3:3427", 3427 );
            // Unlike its neighbours, this entry builds its string by concatenation. It takes both
            // the slash form's number and the target code from FIRST_REC_OFFSET rather than from a
            // literal, formatted with InvariantCulture so the text does not depend on the current
            // thread culture. The other three forms still spell 3428 literally. The entry ends
            // with an ELLIPSE[...] token, like the first two entries.
            _cs.AddAlias(-1,  "EPSG3428|"+
                              "EPSG:3428|"+
                              "EPSG/0/"+FIRST_REC_OFFSET.ToString(System.Globalization.CultureInfo.InvariantCulture)+"|"+
                              "OGC:1.3:3428|"+
                              "ELLIPSE[β-WGS84(UTM35S)]", FIRST_REC_OFFSET );
            // Plain four-form entries resume here, and their names run without a gap through 3459.
            _cs.AddAlias(-1,  "EPSG3429|EPSG:3429|EPSG/0/3429|OGC:1.3:3429", 3429 );
            _cs.AddAlias(-1,  "EPSG3430|EPSG:3430|EPSG/0/3430|OGC:1.3:3430", 3430 );
            _cs.AddAlias(-1,  "EPSG3431|EPSG:3431|EPSG/0/3431|OGC:1.3:3431", 3431 );
            _cs.AddAlias(-1,  "EPSG3432|EPSG:3432|EPSG/0/3432|OGC:1.3:3432", 3432 );
            _cs.AddAlias(-1,  "EPSG3433|EPSG:3433|EPSG/0/3433|OGC:1.3:3433", 3433 );
            _cs.AddAlias(-1,  "EPSG3434|EPSG:3434|EPSG/0/3434|OGC:1.3:3434", 3434 );
            _cs.AddAlias(-1,  "EPSG3435|EPSG:3435|EPSG/0/3435|OGC:1.3:3435", 3435 );
            _cs.AddAlias(-1,  "EPSG3436|EPSG:3436|EPSG/0/3436|OGC:1.3:3436", 3436 );
            _cs.AddAlias(-1,  "EPSG3437|EPSG:3437|EPSG/0/3437|OGC:1.3:3437", 3437 );
            _cs.AddAlias(-1,  "EPSG3438|EPSG:3438|EPSG/0/3438|OGC:1.3:3438", 3438 );
            _cs.AddAlias(-1,  "EPSG3439|EPSG:3439|EPSG/0/3439|OGC:1.3:3439", 3439 );
            _cs.AddAlias(-1,  "EPSG3440|EPSG:3440|EPSG/0/3440|OGC:1.3:3440", 3440 );
            _cs.AddAlias(-1,  "EPSG3441|EPSG:3441|EPSG/0/3441|OGC:1.3:3441", 3441 );
            _cs.AddAlias(-1,  "EPSG3442|EPSG:3442|EPSG/0/3442|OGC:1.3:3442", 3442 );
            _cs.AddAlias(-1,  "EPSG3443|EPSG:3443|EPSG/0/3443|OGC:1.3:3443", 3443 );
            _cs.AddAlias(-1,  "EPSG3444|EPSG:3444|EPSG/0/3444|OGC:1.3:3444", 3444 );
            _cs.AddAlias(-1,  "EPSG3445|EPSG:3445|EPSG/0/3445|OGC:1.3:3445", 3445 );
            _cs.AddAlias(-1,  "EPSG3446|EPSG:3446|EPSG/0/3446|OGC:1.3:3446", 3446 );
            _cs.AddAlias(-1,  "EPSG3447|EPSG:3447|EPSG/0/3447|OGC:1.3:3447", 3447 );
            _cs.AddAlias(-1,  "EPSG3448|EPSG:3448|EPSG/0/3448|OGC:1.3:3448", 3448 );
            _cs.AddAlias(-1,  "EPSG3449|EPSG:3449|EPSG/0/3449|OGC:1.3:3449", 3449 );
            _cs.AddAlias(-1,  "EPSG3450|EPSG:3450|EPSG/0/3450|OGC:1.3:3450", 3450 );
            _cs.AddAlias(-1,  "EPSG3451|EPSG:3451|EPSG/0/3451|OGC:1.3:3451", 3451 );
            _cs.AddAlias(-1,  "EPSG3452|EPSG:3452|EPSG/0/3452|OGC:1.3:3452", 3452 );
            _cs.AddAlias(-1,  "EPSG3453|EPSG:3453|EPSG/0/3453|OGC:1.3:3453", 3453 );
            _cs.AddAlias(-1,  "EPSG3454|EPSG:3454|EPSG/0/3454|OGC:1.3:3454", 3454 );
            _cs.AddAlias(-1,  "EPSG3455|EPSG:3455|EPSG/0/3455|OGC:1.3:3455", 3455 );
            _cs.AddAlias(-1,  "EPSG3456|EPSG:3456|EPSG/0/3456|OGC:1.3:3456", 3456 );
            _cs.AddAlias(-1,  "EPSG3457|EPSG:3457|EPSG/0/3457|OGC:1.3:3457", 3457 );
            _cs.AddAlias(-1,  "EPSG3458|EPSG:3458|EPSG/0/3458|OGC:1.3:3458", 3458 );
            _cs.AddAlias(-1,  "EPSG3459|EPSG:3459|EPSG/0/3459|OGC:1.3:3459", 3459 );
            // 3460 to 3462 have no entry. The run restarts at 3463 and continues unbroken to the
            // end of the method.
            _cs.AddAlias(-1,  "EPSG3463|EPSG:3463|EPSG/0/3463|OGC:1.3:3463", 3463 );
            _cs.AddAlias(-1,  "EPSG3464|EPSG:3464|EPSG/0/3464|OGC:1.3:3464", 3464 );
            _cs.AddAlias(-1,  "EPSG3465|EPSG:3465|EPSG/0/3465|OGC:1.3:3465", 3465 );
            _cs.AddAlias(-1,  "EPSG3466|EPSG:3466|EPSG/0/3466|OGC:1.3:3466", 3466 );
            _cs.AddAlias(-1,  "EPSG3467|EPSG:3467|EPSG/0/3467|OGC:1.3:3467", 3467 );
            _cs.AddAlias(-1,  "EPSG3468|EPSG:3468|EPSG/0/3468|OGC:1.3:3468", 3468 );
            _cs.AddAlias(-1,  "EPSG3469|EPSG:3469|EPSG/0/3469|OGC:1.3:3469", 3469 );
            _cs.AddAlias(-1,  "EPSG3470|EPSG:3470|EPSG/0/3470|OGC:1.3:3470", 3470 );
            _cs.AddAlias(-1,  "EPSG3471|EPSG:3471|EPSG/0/3471|OGC:1.3:3471", 3471 );
            _cs.AddAlias(-1,  "EPSG3472|EPSG:3472|EPSG/0/3472|OGC:1.3:3472", 3472 );
            _cs.AddAlias(-1,  "EPSG3473|EPSG:3473|EPSG/0/3473|OGC:1.3:3473", 3473 );
            _cs.AddAlias(-1,  "EPSG3474|EPSG:3474|EPSG/0/3474|OGC:1.3:3474", 3474 );
            _cs.AddAlias(-1,  "EPSG3475|EPSG:3475|EPSG/0/3475|OGC:1.3:3475", 3475 );
            _cs.AddAlias(-1,  "EPSG3476|EPSG:3476|EPSG/0/3476|OGC:1.3:3476", 3476 );
            _cs.AddAlias(-1,  "EPSG3477|EPSG:3477|EPSG/0/3477|OGC:1.3:3477", 3477 );
            _cs.AddAlias(-1,  "EPSG3478|EPSG:3478|EPSG/0/3478|OGC:1.3:3478", 3478 );
            _cs.AddAlias(-1,  "EPSG3479|EPSG:3479|EPSG/0/3479|OGC:1.3:3479", 3479 );
            _cs.AddAlias(-1,  "EPSG3480|EPSG:3480|EPSG/0/3480|OGC:1.3:3480", 3480 );
            _cs.AddAlias(-1,  "EPSG3481|EPSG:3481|EPSG/0/3481|OGC:1.3:3481", 3481 );
            _cs.AddAlias(-1,  "EPSG3482|EPSG:3482|EPSG/0/3482|OGC:1.3:3482", 3482 );
            _cs.AddAlias(-1,  "EPSG3483|EPSG:3483|EPSG/0/3483|OGC:1.3:3483", 3483 );
            _cs.AddAlias(-1,  "EPSG3484|EPSG:3484|EPSG/0/3484|OGC:1.3:3484", 3484 );
            _cs.AddAlias(-1,  "EPSG3485|EPSG:3485|EPSG/0/3485|OGC:1.3:3485", 3485 );
            _cs.AddAlias(-1,  "EPSG3486|EPSG:3486|EPSG/0/3486|OGC:1.3:3486", 3486 );
            _cs.AddAlias(-1,  "EPSG3487|EPSG:3487|EPSG/0/3487|OGC:1.3:3487", 3487 );
            _cs.AddAlias(-1,  "EPSG3488|EPSG:3488|EPSG/0/3488|OGC:1.3:3488", 3488 );
            // This is the last entry, and the method returns right after it, so codes above 3489
            // get no alias here.
            _cs.AddAlias(-1,  "EPSG3489|EPSG:3489|EPSG/0/3489|OGC:1.3:3489", 3489 );
        }
    }
}

/*
 * Adds a fixed run of one hundred named aliases to a projected coordinate system list. Each alias
 * pairs a text returned by EncodedStrings.Decode with an integer from 3490 to 3589, added in
 * ascending order. A single EncodedStrings.IsSet check, made before any call, decides whether the
 * whole run is skipped, so this method adds either all of these aliases or none of them. No state
 * is kept here, and every effect goes through the list passed in.
 */
namespace LorlaRel.NDK {
    using System.Runtime.InteropServices;

public static partial class __Global {
  /// <summary>
  /// Returns nothing and reports no outcome, so a caller learns what was added only by inspecting
  /// _cs afterwards. When the flag is set, _cs is not touched at all.
  /// </summary>
  private static void AddProjectedAliases3490(DRAROVEL_CSProjectedCoordinateSystemList _cs)
  {
    // The flag is tested once, before the first AddAlias, so it gates the whole block. It is not
    // checked again between calls, so a change to it during the run does not stop the remaining
    // additions.
    if (EncodedStrings.IsSet(0x3f78))
    {
      // Leaves _cs exactly as it was passed in.
      return;
    }
    // Every call passes -1 as the first argument and a Decode result as the name. The third
    // argument is 3490 plus the number of calls made before it, so the fifth call passes 3494 and
    // the hundredth passes 3589. A new entry appended at the end would continue the run with 3590.
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c0f6), 3490);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c16c), 3491);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c1d8), 3492);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c250), 3493);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c2be), 3494);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c338), 3495);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c3a4), 3496);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c41c), 3497);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c486), 3498);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c4fc), 3499);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c568), 3500);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c5e0), 3501);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c652), 3502);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c6d0), 3503);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c73e), 3504);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c7b8), 3505);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c826), 3506);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c8a0), 3507);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c908), 3508);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c97c), 3509);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18c9de), 3510);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18ca4c), 3511);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cab6), 3512);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cb2c), 3513);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cb78), 3514);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cbe4), 3515);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cc5c), 3516);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18ccc6), 3517);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cd3c), 3518);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cda6), 3519);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18ce1c), 3520);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18ce86), 3521);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cefc), 3522);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cf68), 3523);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18cfe0), 3524);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d046), 3525);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d0b8), 3526);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d11e), 3527);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d190), 3528);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d1fc), 3529);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d274), 3530);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d2e0), 3531);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d358), 3532);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d3c2), 3533);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d438), 3534);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d4a2), 3535);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d518), 3536);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d57e), 3537);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d5f0), 3538);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d656), 3539);
    // Calls run strictly in sequence with no error handling around them. If AddAlias throws here,
    // the fifty calls for 3490 through 3539 have already completed, and the calls for 3540 onward
    // are never attempted.
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d6c8), 3540);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d732), 3541);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d7a8), 3542);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d812), 3543);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d888), 3544);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d8f6), 3545);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d970), 3546);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18d9d2), 3547);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18da40), 3548);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18daae), 3549);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18db28), 3550);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18db98), 3551);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18dc14), 3552);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18dc84), 3553);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18dd00), 3554);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18dd56), 3555);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18dda6), 3556);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18ddf6), 3557);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18de5c), 3558);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18dec2), 3559);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18df24), 3560);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18df82), 3561);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18dfda), 3562);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e032), 3563);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e08a), 3564);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e0e2), 3565);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e13a), 3566);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e19c), 3567);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e1fa), 3568);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e262), 3569);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e2ce), 3570);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e336), 3571);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e380), 3572);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e3c2), 3573);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e404), 3574);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e44a), 3575);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e48c), 3576);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e4ce), 3577);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e504), 3578);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e532), 3579);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e56a), 3580);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e5ba), 3581);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e614), 3582);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e682), 3583);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e6fc), 3584);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e77a), 3585);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e7f8), 3586);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e878), 3587);
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e8ea), 3588);
    // This is the last of the hundred calls and ends the run at 3589. The method then returns with
    // no further step, so the additions above are its whole effect.
    _cs.AddAlias(-1, EncodedStrings.Decode(0x18e96c), 3589);
  }
}
}

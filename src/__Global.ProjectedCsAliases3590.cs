/*
 * Registers a fixed block of one hundred aliases, for integer codes 3590 through 3689, on a
 * projected coordinate system list that the caller passes in. Each alias name is read from the
 * shared EncodedStrings table by a numeric key, and each code is paired with exactly one key. The
 * whole block depends on a single switch in that same table: when entry 16252 reports as disabled,
 * nothing is added. Otherwise the additions run one after another in ascending code order. Nothing
 * is returned, and no state is kept here beyond what the list itself records.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    /// Global function definitions.
    /// </summary>
    #region __Global

    public static partial class __Global
    {
        /// <summary>
        /// Adds one alias per code from 3590 to 3689 to _cs, in ascending order, using the same
        /// first argument of -1 on every call. The method only adds to the list it receives and
        /// never creates or replaces it, so the caller owns the list and decides when this runs.
        /// There is no rollback: if any AddAlias or Get call throws partway through, the aliases
        /// added before it stay in _cs and the later ones are never added.
        /// </summary>
        static void AddProjectedCsAliases3590( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {
            // Checks one switch before any work and returns at once when it is disabled, so the
            // list is left exactly as it was given. Because the check comes first, a disabled
            // block never reads any alias string from the table.
            if ( EncodedStrings.Table.IsDisabled( 16252 ) ) return;
            // Each line follows one pattern: fetch the name stored under a table key, then attach
            // it to a code. The key and the code rise together from line to line, so the position
            // of a line fixes both values. For example, the eleventh call pairs key 1633996 with
            // code 3600, which is 3590 plus 10.
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1632730 ), 3590 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1632856 ), 3591 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1632940 ), 3592 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633050 ), 3593 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633176 ), 3594 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633292 ), 3595 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633404 ), 3596 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633516 ), 3597 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633630 ), 3598 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633756 ), 3599 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633870 ), 3600 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1633996 ), 3601 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634110 ), 3602 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634218 ), 3603 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634326 ), 3604 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634422 ), 3605 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634534 ), 3606 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634632 ), 3607 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634742 ), 3608 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634864 ), 3609 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1634968 ), 3610 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635084 ), 3611 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635188 ), 3612 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635304 ), 3613 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635412 ), 3614 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635532 ), 3615 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635634 ), 3616 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635748 ), 3617 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635866 ), 3618 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1635996 ), 3619 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636108 ), 3620 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636232 ), 3621 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636344 ), 3622 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636468 ), 3623 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636582 ), 3624 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636708 ), 3625 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636816 ), 3626 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1636936 ), 3627 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637058 ), 3628 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637186 ), 3629 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637294 ), 3630 ) ;
            // The codes have no gaps. Counting on from 3590, this call is the forty-second and
            // gets code 3631. Inserting or removing a line therefore means checking that the keys
            // and codes on the lines around it still line up one to one.
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637414 ), 3631 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637524 ), 3632 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637646 ), 3633 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637764 ), 3634 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1637890 ), 3635 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638008 ), 3636 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638134 ), 3637 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638236 ), 3638 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638338 ), 3639 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638448 ), 3640 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638570 ), 3641 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638680 ), 3642 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638802 ), 3643 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638890 ), 3644 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1638994 ), 3645 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639100 ), 3646 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639222 ), 3647 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639328 ), 3648 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639450 ), 3649 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639568 ), 3650 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639698 ), 3651 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639816 ), 3652 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1639946 ), 3653 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640052 ), 3654 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640170 ), 3655 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640280 ), 3656 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640406 ), 3657 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640524 ), 3658 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640654 ), 3659 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640772 ), 3660 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1640902 ), 3661 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641002 ), 3662 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641114 ), 3663 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641222 ), 3664 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641342 ), 3665 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641452 ), 3666 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641564 ), 3667 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641668 ), 3668 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641784 ), 3669 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1641904 ), 3670 ) ;
            _cs.AddAlias( -1, EncodedStrings.Table.Get( 1642034 ), 3671 ) ;
            // From this call on, only the spacing inside the argument list differs. The arguments
            // keep the same order and meaning: -1, then the looked-up name, then the code.
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642138 ), 3672 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642254 ), 3673 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642374 ), 3674 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642504 ), 3675 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642610 ), 3676 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642732 ), 3677 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642850 ), 3678 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1642952 ), 3679 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643070 ), 3680 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643184 ), 3681 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643286 ), 3682 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643404 ), 3683 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643518 ), 3684 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643614 ), 3685 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643724 ), 3686 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643846 ), 3687 ) ;
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1643956 ), 3688 ) ;
            // The last alias, code 3689, brings the block to one hundred entries, from 3590 to
            // 3689 inclusive. The method ends straight after this call without any further check.
            _cs.AddAlias(  -1, EncodedStrings.Table.Get( 1644078 ), 3689 ) ;
        }
    }

    #endregion //__Global
}

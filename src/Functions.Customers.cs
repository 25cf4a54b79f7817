/*
 * Recognizes API user names against fixed lists, and maps one kind of item string to a code.
 * Nearly every predicate here trims its argument, rejects null or empty input, and compares the
 * result with ordinal case-insensitive equality against its own names. It returns true only on an
 * exact whole-string match. Each list is built on its own "clientNN" number, so the lists do not
 * overlap and a given name can make at most one predicate true. No method reads or writes a field;
 * each works only on its argument and locals, so calls need no particular order.
 */
using System;

namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Returns true when the trimmed name equals one of fourteen names built on "client01",
        /// compared ordinally with case ignored; null, empty and whitespace-only input all return
        /// false without throwing.
        /// </summary>
        public static bool IsPellevik(string APIuser)
        {
            // Starts false so that every path that fails a check, null input included, reaches the
            // return unchanged.
            bool isPellevik = false;

            // Trim would throw a NullReferenceException on null, so it runs only on a non-empty
            // value; reassigning the parameter replaces only this method's copy of the reference,
            // and the caller's string stays as it was.
            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // Checked a second time because trimming can leave nothing: "   " passes the first
            // test, becomes "" and is rejected here before any comparison.
            if (!string.IsNullOrEmpty(APIuser))
            {
                // OrdinalIgnoreCase compares character codes ignoring case and with no culture
                // rules, so " Client01SK " trims to "Client01SK" and matches "client01sk".
                // "client01skx" and "client 01sk" fail, because the whole string must be equal.
                // The chain stops at the first equal name, so reordering the names changes speed
                // only, never the result.
                if (APIuser.Equals("client01sk", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01skt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01hu", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01hut", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01sk1", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01sk1t", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01pl", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01plt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01it", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01itt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01sk2", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client01sk2t", StringComparison.OrdinalIgnoreCase))
                {
                    isPellevik = true;
                }
            }

            // Only the single assignment inside the match can turn the result true; there is no
            // other exit.
            return isPellevik;
        }

        /// <summary>
        /// Two accepted names: "client02sk" and the same with a trailing "t". A tab or newline
        /// around the name is removed by Trim, so "CLIENT02SKT\t" returns true.
        /// </summary>
        public static bool IsZalredex(string APIuser)
        {
            bool isZalredex = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // A null argument skipped the trim above and fails this test too, so the answer is
            // false rather than an exception.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client02sk", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client02skt", StringComparison.OrdinalIgnoreCase))
                {
                    isZalredex = true;
                }
            }

            return isZalredex;
        }

        /// <summary>
        /// Same trim-then-compare steps over two names; "client03sk1" returns false because only
        /// whole-string equality counts, not a prefix.
        /// </summary>
        public static bool IsSolletorSk(string APIuser)
        {
            bool isSolletorSk = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client03sk", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client03skt", StringComparison.OrdinalIgnoreCase))
                {
                    isSolletorSk = true;
                }
            }

            // False is returned for unknown names and for null, empty or blank input alike, so
            // callers cannot tell these cases apart from the result.
            return isSolletorSk;
        }

        /// <summary>
        /// Accepts "client04com" and "client04comt" in any letter case, after surrounding
        /// whitespace is removed.
        /// </summary>
        public static bool IsLanraBex(string APIuser)
        {
            bool isLanraBex = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // For example "Client04Com " trims to "Client04Com", which equals "client04com"
                // ignoring case, so the flag becomes true.
                if (APIuser.Equals("client04com", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client04comt", StringComparison.OrdinalIgnoreCase))
                {
                    isLanraBex = true;
                }
            }

            return isLanraBex;
        }

        /// <summary>
        /// Three names are accepted here rather than two: the base name, the "t" variant and the
        /// longer "client05cztest".
        /// </summary>
        public static bool IsGarroRex(string APIuser)
        {
            bool isGarroRex = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // Each spelling must be listed in full: "client05czte" matches none of the three
                // and returns false, since no prefix or pattern matching is done.
                if (APIuser.Equals("client05cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client05czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client05cztest", StringComparison.OrdinalIgnoreCase))
                {
                    isGarroRex = true;
                }
            }

            return isGarroRex;
        }

        /// <summary>
        /// Accepts the "client06cz" pair; any other name, even one with the same suffix such as
        /// "client07cz", returns false here.
        /// </summary>
        public static bool IsIntercut(string APIuser)
        {
            bool isIntercut = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // Reached with an empty string when the input was only whitespace; this test ends such
            // calls with false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client06cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client06czt", StringComparison.OrdinalIgnoreCase))
                {
                    isIntercut = true;
                }
            }

            return isIntercut;
        }

        /// <summary>
        /// Eight names sharing the "client07" start: four base names, each paired with a
        /// "t"-suffixed variant.
        /// </summary>
        public static bool IsNormeRio(string APIuser)
        {
            bool isNormeRio = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client07ACOMT" matches the sixth name ignoring case; "client07com" matches
                // none, because every "com" name here has an "a" or "b" before it.
                if (APIuser.Equals("client07cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client07czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client07ade", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client07adet", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client07acom", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client07acomt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client07bcom", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client07bcomt", StringComparison.OrdinalIgnoreCase))
                {
                    isNormeRio = true;
                }
            }

            return isNormeRio;
        }

        /// <summary>
        /// Four accepted names: "client08cz", its "1" variant and a "t" form of each.
        /// </summary>
        public static bool IsRalsalia(string APIuser)
        {
            bool isRalsalia = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client08cz2" returns false: only the numbered variant "1" is listed for this
                // client.
                if (APIuser.Equals("client08cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client08cz1", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client08cz1t", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client08czt", StringComparison.OrdinalIgnoreCase))
                {
                    isRalsalia = true;
                }
            }

            return isRalsalia;
        }

        /// <summary>
        /// Accepts "client09com" and "client09comt"; "client09cz" is rejected even though other
        /// client numbers use that suffix.
        /// </summary>
        public static bool IsGaldevex(string APIuser)
        {
            bool isGaldevex = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client09com", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client09comt", StringComparison.OrdinalIgnoreCase))
                {
                    isGaldevex = true;
                }
            }

            // Returning the local flag rather than returning inside the if keeps a single exit for
            // both the match and the no-match path.
            return isGaldevex;
        }

        /// <summary>
        /// Accepts "client10cz" or "client10czt"; " client10czt " trims to the second name and
        /// returns true.
        /// </summary>
        public static bool IsBranonia(string APIuser)
        {
            bool isBranonia = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // Guarding again after Trim keeps whitespace-only input from ever reaching Equals.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client10cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client10czt", StringComparison.OrdinalIgnoreCase))
                {
                    isBranonia = true;
                }
            }

            return isBranonia;
        }

        /// <summary>
        /// Same contract as the checks beside it, over the "client11cz" pair: true on an exact
        /// trimmed match ignoring case, otherwise false.
        /// </summary>
        public static bool DradeRio(string APIuser)
        {
            bool dradeRio = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // The instance Equals would throw on null; the previous test has already proved
                // APIuser non-null here.
                if (APIuser.Equals("client11cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client11czt", StringComparison.OrdinalIgnoreCase))
                {
                    dradeRio = true;
                }
            }

            return dradeRio;
        }

        /// <summary>
        /// Six names starting "client12eu": the plain one and the "1" and "2" variants, each with a
        /// "t" form.
        /// </summary>
        public static bool IsMinovio(string APIuser)
        {
            bool isMinovio = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client12eu3" falls through all six comparisons and returns false.
                if (APIuser.Equals("client12eu", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client12eut", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client12eu1", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client12eu1t", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client12eu2", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client12eu2t", StringComparison.OrdinalIgnoreCase))
                {
                    isMinovio = true;
                }
            }

            return isMinovio;
        }

        /// <summary>
        /// Accepts the "client13cz" pair after trimming.
        /// </summary>
        public static bool IsBelreVel(string APIuser)
        {
            bool isBelreVel = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // An input of "\r\n" trims to "", fails here, and returns false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client13cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client13czt", StringComparison.OrdinalIgnoreCase))
                {
                    isBelreVel = true;
                }
            }

            return isBelreVel;
        }

        /// <summary>
        /// Four names: "client14sk", "client14sk1" and their "t" forms.
        /// </summary>
        public static bool IsDalbeRix(string APIuser)
        {
            bool isDalbeRix = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "CLIENT14SK1T" equals the fourth name ignoring case, so the result is true.
                if (APIuser.Equals("client14sk", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client14skt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client14sk1", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client14sk1t", StringComparison.OrdinalIgnoreCase))
                {
                    isDalbeRix = true;
                }
            }

            return isDalbeRix;
        }

        /// <summary>
        /// Accepts "client15cz" or "client15czt".
        /// </summary>
        public static bool IsObririoCz(string APIuser)
        {
            bool isObririoCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // null and "" never reach the comparison; both leave the flag false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client15cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client15czt", StringComparison.OrdinalIgnoreCase))
                {
                    isObririoCz = true;
                }
            }

            return isObririoCz;
        }

        /// <summary>
        /// Accepts the "client16cz" pair; surrounding spaces are ignored, inner spaces are not.
        /// </summary>
        public static bool IsPeldetorCz(string APIuser)
        {
            bool isPeldetorCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client16 cz" keeps its inner space after Trim and so matches neither name.
                if (APIuser.Equals("client16cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client16czt", StringComparison.OrdinalIgnoreCase))
                {
                    isPeldetorCz = true;
                }
            }

            return isPeldetorCz;
        }

        /// <summary>
        /// Four names: "client17cz", "client17acz" and the "t" form of each.
        /// </summary>
        public static bool IsNorbeDex(string APIuser)
        {
            bool isNorbeDex = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client17bcz" returns false; only the "a" variant is listed besides the base
                // name.
                if (APIuser.Equals("client17cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client17czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client17acz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client17aczt", StringComparison.OrdinalIgnoreCase))
                {
                    isNorbeDex = true;
                }
            }

            return isNorbeDex;
        }

        /// <summary>
        /// Accepts "client18cz" or "client18czt".
        /// </summary>
        public static bool IsBrasalixCz(string APIuser)
        {
            bool isBrasalixCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // Matching is ordinal, so the result does not depend on the thread's current
                // culture.
                if (APIuser.Equals("client18cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client18czt", StringComparison.OrdinalIgnoreCase))
                {
                    isBrasalixCz = true;
                }
            }

            return isBrasalixCz;
        }

        /// <summary>
        /// Accepts the "client19cz" pair.
        /// </summary>
        public static bool IsQuatenoCz(string APIuser)
        {
            bool isQuatenoCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client19czt " trims to the second name and returns true; "client19czt2" does
                // not.
                if (APIuser.Equals("client19cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client19czt", StringComparison.OrdinalIgnoreCase))
                {
                    isQuatenoCz = true;
                }
            }

            return isQuatenoCz;
        }

        /// <summary>
        /// Four names over two suffixes: "client20cz" and "client20eu", each with a "t" form.
        /// </summary>
        public static bool IsTorvelio(string APIuser)
        {
            bool isTorvelio = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "Client20EU" matches the third name; "client20sk" matches none.
                if (APIuser.Equals("client20cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client20czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client20eu", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client20eut", StringComparison.OrdinalIgnoreCase))
                {
                    isTorvelio = true;
                }
            }

            return isTorvelio;
        }

        /// <summary>
        /// Same trim-then-compare contract over the "client21cz" pair.
        /// </summary>
        public static bool WelroNia(string APIuser)
        {
            bool welroNia = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client21cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client21czt", StringComparison.OrdinalIgnoreCase))
                {
                    welroNia = true;
                }
            }

            // The result depends only on the argument, so repeated calls with the same name give
            // the same answer.
            return welroNia;
        }

        /// <summary>
        /// Accepts "client22cz" or "client22czt" after trimming.
        /// </summary>
        public static bool IsCyrebexHK(string APIuser)
        {
            bool isCyrebexHK = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // Any leading and trailing whitespace that Trim recognizes has been removed before
            // this test.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client22cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client22czt", StringComparison.OrdinalIgnoreCase))
                {
                    isCyrebexHK = true;
                }
            }

            return isCyrebexHK;
        }

        /// <summary>
        /// Six names: "client23cz", its "1" and "2" variants, and a "t" form of each.
        /// </summary>
        public static bool IsDalviRex(string APIuser)
        {
            bool isDalviRex = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client23cz2T" equals the sixth name ignoring case and returns true.
                if (APIuser.Equals("client23cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client23czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client23cz1", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client23cz1t", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client23cz2", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client23cz2t", StringComparison.OrdinalIgnoreCase))
                {
                    isDalviRex = true;
                }
            }

            return isDalviRex;
        }

        /// <summary>
        /// Accepts the "client24cz" pair.
        /// </summary>
        public static bool IsZenretorCz(string APIuser)
        {
            bool isZenretorCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // Whitespace-only input leaves here with false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client24cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client24czt", StringComparison.OrdinalIgnoreCase))
                {
                    isZenretorCz = true;
                }
            }

            return isZenretorCz;
        }

        /// <summary>
        /// Accepts "client25cz" or "client25czt".
        /// </summary>
        public static bool IsAxesCz(string APIuser)
        {
            bool isAxesCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client25" alone, without a suffix, matches neither name and returns false.
                if (APIuser.Equals("client25cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client25czt", StringComparison.OrdinalIgnoreCase))
                {
                    isAxesCz = true;
                }
            }

            return isAxesCz;
        }

        /// <summary>
        /// Accepts the "client26cz" pair, trimmed and compared ignoring case.
        /// </summary>
        public static bool IsTorverenCz(string APIuser)
        {
            bool isTorverenCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client26cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client26czt", StringComparison.OrdinalIgnoreCase))
                {
                    isTorverenCz = true;
                }
            }

            // False for anything else, including strings that merely contain a listed name, such
            // as "xclient26cz".
            return isTorverenCz;
        }

        /// <summary>
        /// Accepts "client27cz" or "client27czt".
        /// </summary>
        public static bool IsDralerexCz(string APIuser)
        {
            bool isDralerexCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // " CLIENT27CZ" trims to "CLIENT27CZ", which equals the first name ignoring case.
                if (APIuser.Equals("client27cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client27czt", StringComparison.OrdinalIgnoreCase))
                {
                    isDralerexCz = true;
                }
            }

            return isDralerexCz;
        }

        /// <summary>
        /// Accepts the "client28cz" pair.
        /// </summary>
        public static bool IsIxtavo(string APIuser)
        {
            bool isIxtavo = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // Null input skips both blocks and returns the initial false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client28cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client28czt", StringComparison.OrdinalIgnoreCase))
                {
                    isIxtavo = true;
                }
            }

            return isIxtavo;
        }

        /// <summary>
        /// Accepts "client29cz" or "client29czt".
        /// </summary>
        public static bool IsIxleTo(string APIuser)
        {
            bool isIxleTo = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client29czt\n" loses the newline in Trim and matches the second name.
                if (APIuser.Equals("client29cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client29czt", StringComparison.OrdinalIgnoreCase))
                {
                    isIxleTo = true;
                }
            }

            return isIxleTo;
        }

        /// <summary>
        /// Accepts "client30com" and "client30comt"; the "t" form is listed first here, which has
        /// no effect because either equal name makes the condition true.
        /// </summary>
        public static bool IsBelveVel(string APIuser)
        {
            bool isBelveVel = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client30comt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client30com", StringComparison.OrdinalIgnoreCase))
                {
                    isBelveVel = true;
                }
            }

            return isBelveVel;
        }

        /// <summary>
        /// Accepts "client31sk" and "client31sk2" only; unlike most lists here, neither has a "t"
        /// form, so "client31skt" returns false.
        /// </summary>
        public static bool IsLanriVia(string APIuser)
        {
            bool isLanriVia = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client31sk2", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client31sk", StringComparison.OrdinalIgnoreCase))
                {
                    isLanriVia = true;
                }
            }

            return isLanriVia;
        }

        /// <summary>
        /// Ten names under "client32": the plain "cz" name and the "acz", "bcz", "ccom" and "dcz"
        /// variants, each with a "t" form.
        /// </summary>
        public static bool IsTalmero(string APIuser)
        {
            bool isTalmero = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client32ccz" returns false, because the "c" variant is listed only with the
                // "com" suffix; "client32CCOMT" returns true.
                if (APIuser.Equals("client32acz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32aczt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32bcz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32bczt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32ccom", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32ccomt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32dcz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client32dczt", StringComparison.OrdinalIgnoreCase))
                {
                    isTalmero = true;
                }
            }

            return isTalmero;
        }

        /// <summary>
        /// Four names: "client33eu" and "client33eut", each also listed with a trailing "/".
        /// </summary>
        public static bool IsBranoTia(string APIuser)
        {
            bool isBranoTia = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // Trim removes only whitespace, so "client33eu/" reaches this comparison with the
                // slash intact and needs its own entry to match; "client33eu//" matches none.
                if (APIuser.Equals("client33eu/", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client33eu", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client33eut/", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client33eut", StringComparison.OrdinalIgnoreCase))
                {
                    isBranoTia = true;
                }
            }

            return isBranoTia;
        }

        /// <summary>
        /// Eight names: "client34cz" and its "2", "3" and "4" variants, each with a "t" form; the
        /// "t" forms are listed before the base names, which does not change the result.
        /// </summary>
        public static bool IsTormefen(string APIuser)
        {
            bool isTormefen = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client34cz5" and "client34cz1" both return false; only the variants 2 to 4 are
                // listed besides the base name.
                if (APIuser.Equals("client34czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client34cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client34cz2t", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client34cz2", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client34cz3t", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client34cz3", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client34cz4t", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client34cz4", StringComparison.OrdinalIgnoreCase))
                {
                    isTormefen = true;
                }
            }

            return isTormefen;
        }

        /// <summary>
        /// Four names: "client35cz", "client35acz" and the "t" form of each.
        /// </summary>
        public static bool IsRaldeRen(string APIuser)
        {
            bool isRaldeRen = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "CLIENT35ACZT" equals the third name ignoring case and returns true.
                if (APIuser.Equals("client35czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client35cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client35aczt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client35acz", StringComparison.OrdinalIgnoreCase))
                {
                    isRaldeRen = true;
                }
            }

            return isRaldeRen;
        }

        /// <summary>
        /// Accepts the "client36cz" pair.
        /// </summary>
        public static bool IsWelleNix(string APIuser)
        {
            bool isWelleNix = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // This second emptiness test is what turns an all-whitespace argument into false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client36cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client36czt", StringComparison.OrdinalIgnoreCase))
                {
                    isWelleNix = true;
                }
            }

            return isWelleNix;
        }

        /// <summary>
        /// Accepts "client37cz" or "client37czt".
        /// </summary>
        public static bool IsObteVexCz(string APIuser)
        {
            bool isObteVexCz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client37czT" matches the second name; case is ignored for every character.
                if (APIuser.Equals("client37cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client37czt", StringComparison.OrdinalIgnoreCase))
                {
                    isObteVexCz = true;
                }
            }

            return isObteVexCz;
        }

        /// <summary>
        /// Accepts the "client38cz" pair after trimming.
        /// </summary>
        public static bool IsSyriria(string APIuser)
        {
            bool isSyriria = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client38cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client38czt", StringComparison.OrdinalIgnoreCase))
                {
                    isSyriria = true;
                }
            }

            // False covers null, blank and unknown names alike.
            return isSyriria;
        }

        /// <summary>
        /// Accepts "client39cz" or "client39czt".
        /// </summary>
        public static bool IsEllaren(string APIuser)
        {
            bool isEllaren = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // Only the two exact names count; "client39" or "client39c" return false.
                if (APIuser.Equals("client39cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client39czt", StringComparison.OrdinalIgnoreCase))
                {
                    isEllaren = true;
                }
            }

            return isEllaren;
        }

        /// <summary>
        /// Accepts the "client40cz" pair.
        /// </summary>
        public static bool IsSylenix(string APIuser)
        {
            bool isSylenix = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // " client40cz " trims to the first name and returns true.
                if (APIuser.Equals("client40cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client40czt", StringComparison.OrdinalIgnoreCase))
                {
                    isSylenix = true;
                }
            }

            return isSylenix;
        }

        /// <summary>
        /// Accepts "client41cz" or "client41czt".
        /// </summary>
        public static bool IsDaldeza(string APIuser)
        {
            bool isDaldeza = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // Empty after trimming means no comparison is made and false is returned.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client41cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client41czt", StringComparison.OrdinalIgnoreCase))
                {
                    isDaldeza = true;
                }
            }

            return isDaldeza;
        }

        public static bool IsVelbera(string APIuser)
        {
            return false;
        }

        /// <summary>
        /// Accepts the "client42cz" pair, trimmed and compared ignoring case.
        /// </summary>
        public static bool IsPitbull(string APIuser)
        {
            bool isPitbull = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client42" with no suffix matches neither name.
                if (APIuser.Equals("client42cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client42czt", StringComparison.OrdinalIgnoreCase))
                {
                    isPitbull = true;
                }
            }

            return isPitbull;
        }

        /// <summary>
        /// Accepts "client43com" or "client43comt".
        /// </summary>
        public static bool IsBrimelin(string APIuser)
        {
            bool isBrimelin = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "Client43COMT" equals the second name ignoring case, so the result is true.
                if (APIuser.Equals("client43com", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client43comt", StringComparison.OrdinalIgnoreCase))
                {
                    isBrimelin = true;
                }
            }

            return isBrimelin;
        }

        /// <summary>
        /// Accepts the "client44cz" pair.
        /// </summary>
        public static bool IsCymeno(string APIuser)
        {
            bool isCymeno = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client44cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client44czt", StringComparison.OrdinalIgnoreCase))
                {
                    isCymeno = true;
                }
            }

            // Returns false for null, empty, blank or unlisted input.
            return isCymeno;
        }

        /// <summary>
        /// Four names: "client45cz", "client45cz1" and the "t" form of each.
        /// </summary>
        public static bool IsTorroLio(string APIuser)
        {
            bool isTorroLio = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client45cz2" is not listed and returns false.
                if (APIuser.Equals("client45cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client45czt", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client45cz1", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client45cz1t", StringComparison.OrdinalIgnoreCase))
                {
                    isTorroLio = true;
                }
            }

            return isTorroLio;
        }

        /// <summary>
        /// Accepts "client46sk" or "client46skt".
        /// </summary>
        public static bool IsLorvinorSk(string APIuser)
        {
            bool isLorvinorSk = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client46cz" returns false here, since only the "sk" suffix is listed for this
                // client.
                if (APIuser.Equals("client46sk", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client46skt", StringComparison.OrdinalIgnoreCase))
                {
                    isLorvinorSk = true;
                }
            }

            return isLorvinorSk;
        }

        /// <summary>
        /// Accepts the "client47cz" pair after trimming.
        /// </summary>
        public static bool Isbravivancz(string APIuser)
        {
            bool isbravivancz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            // A null argument reaches this test unchanged and fails it.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client47cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client47czt", StringComparison.OrdinalIgnoreCase))
                {
                    isbravivancz = true;
                }
            }

            return isbravivancz;
        }

        /// <summary>
        /// Accepts "client48cz" or "client48czt".
        /// </summary>
        public static bool IsObvoliocz(string APIuser)
        {
            bool isObvoliocz = false;

            if (!string.IsNullOrEmpty(APIuser))
            {
                APIuser = APIuser.Trim();
            }

            if (!string.IsNullOrEmpty(APIuser))
            {
                // " CLIENT48CZT" trims to the second name and matches ignoring case.
                if (APIuser.Equals("client48cz", StringComparison.OrdinalIgnoreCase)
                    || APIuser.Equals("client48czt", StringComparison.OrdinalIgnoreCase))
                {
                    isObvoliocz = true;
                }
            }

            return isObvoliocz;
        }

        /// <summary>
        /// Maps an item string to an upper-case code: "sud" gives "SUD", "pytel" gives "PYTEL", and
        /// anything else, including null or empty, gives defaultMuType unchanged, which may itself
        /// be null.
        /// </summary>
        public static string ObvolioczConvertItemToMuType(string item, string defaultMuType)
        {
            // ToLowerInvariant would throw on null, so null and "" skip the switch and reach the
            // final return.
            if (!string.IsNullOrEmpty(item))
            {
                // Lower-casing with the invariant culture makes the match case-insensitive
                // regardless of the current culture: "Sud", "SUD" and "sUd" all reach the first
                // case. No trimming is done, so " sud" falls to the default.
                switch (item.ToLowerInvariant())
                {
                    case "sud":
                        return "SUD";
                    case "pytel":
                        return "PYTEL";
                    // Unknown items are not rejected: "box" returns whatever default the caller
                    // passed.
                    default:
                        return defaultMuType;
                }
            }

            return defaultMuType;
        }

        /// <summary>
        /// Accepts the "client49sk" pair; this check and those after it use unbraced if statements,
        /// which run the same steps as the braced form above.
        /// </summary>
        public static bool IsBrasaNiaSk(string APIuser)
        {
            bool isBrasaNiaSk = false;

            // The unbraced if still guards only the trim, so null never reaches Trim.
            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client49SKT" matches the second name and sets the flag.
                if (APIuser.Equals("client49sk", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client49skt", StringComparison.OrdinalIgnoreCase))
                    isBrasaNiaSk = true;
            }

            return isBrasaNiaSk;
        }

        /// <summary>
        /// Accepts "client50cz" or "client50czt"; the assignment below is the sole body of the
        /// inner if, so it runs only on a match.
        /// </summary>
        public static bool IsJalmeRix(string APIuser)
        {
            bool isJalmeRix = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client50czt " trims and matches the second name.
                if (APIuser.Equals("client50cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client50czt", StringComparison.OrdinalIgnoreCase))
                    isJalmeRix = true;
            }

            return isJalmeRix;
        }

        /// <summary>
        /// Accepts the "client51sk" pair.
        /// </summary>
        public static bool IsFenmeToSk(string APIuser)
        {
            bool isFenmeToSk = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "\tclient51sk" trims to the first name and returns true; "client51sk1" returns
                // false.
                if (APIuser.Equals("client51sk", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client51skt", StringComparison.OrdinalIgnoreCase))
                    isFenmeToSk = true;
            }

            return isFenmeToSk;
        }

        /// <summary>
        /// Accepts "client52cz" and "client52czt", with the "t" form listed first; the order does
        /// not affect the result.
        /// </summary>
        public static bool IsPrireRa(string APIuser)
        {
            bool isPrireRa = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // Blank input ends here with false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client52czt", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client52cz", StringComparison.OrdinalIgnoreCase))
                    isPrireRa = true;
            }

            return isPrireRa;
        }

        /// <summary>
        /// Four names: "client53cz", "client53acz" and the "t" form of each.
        /// </summary>
        public static bool IsCalnoTraCz(string APIuser)
        {
            bool isCalnoTraCz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client53Acz" matches the third name; "client53bcz" matches none.
                if (APIuser.Equals("client53cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client53czt", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client53acz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client53aczt", StringComparison.OrdinalIgnoreCase))
                    isCalnoTraCz = true;
            }

            return isCalnoTraCz;
        }

        /// <summary>
        /// Matches "client54cz" or "client54czt" after trimming, ignoring case.
        /// </summary>
        public static bool Is2jakostcz(string APIuser)
        {
            bool is2jakostcz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // " Client54CZT " trims to "Client54CZT" and equals the second name ignoring case,
                // so the result is true.
                if (APIuser.Equals("client54cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client54czt", StringComparison.OrdinalIgnoreCase))
                    is2jakostcz = true;
            }

            return is2jakostcz;
        }

        /// <summary>
        /// Matches "client55cz" or "client55czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsAgroad(string APIuser)
        {
            bool isAgroad = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client55czt1" is longer than either name and so returns false.
                if (APIuser.Equals("client55cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client55czt", StringComparison.OrdinalIgnoreCase))
                    isAgroad = true;
            }

            return isAgroad;
        }

        /// <summary>
        /// Matches "client56cz" or "client56czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsAutodilyNaSkodu(string APIuser)
        {
            bool isAutodilyNaSkodu = false;

            // Trim runs only when the argument is non-empty, so a null argument never reaches it.
            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client56cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client56czt", StringComparison.OrdinalIgnoreCase))
                    isAutodilyNaSkodu = true;
            }

            return isAutodilyNaSkodu;
        }

        /// <summary>
        /// Matches "client57cz" or "client57czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsAutodilyTellero(string APIuser)
        {
            bool isAutodilyTellero = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "CLIENT57CZ" equals the first name ignoring case.
                if (APIuser.Equals("client57cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client57czt", StringComparison.OrdinalIgnoreCase))
                    isAutodilyTellero = true;
            }

            return isAutodilyTellero;
        }

        /// <summary>
        /// Matches "client58cz" or "client58czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsBazarmsHK(string APIuser)
        {
            bool isBazarmsHK = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // A whitespace-only argument trims to "" and stops here with false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client58cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client58czt", StringComparison.OrdinalIgnoreCase))
                    isBazarmsHK = true;
            }

            return isBazarmsHK;
        }

        /// <summary>
        /// Matches "client59cz" or "client59czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsBexamedCz(string APIuser)
        {
            bool isBexamedCz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client59sk" is rejected: only the "cz" pair is listed for this client number.
                if (APIuser.Equals("client59cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client59czt", StringComparison.OrdinalIgnoreCase))
                    isBexamedCz = true;
            }

            return isBexamedCz;
        }

        /// <summary>
        /// Matches "client60sk" or "client60skt" after trimming, ignoring case.
        /// </summary>
        public static bool IsBexamedSk(string APIuser)
        {
            bool isBexamedSk = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "Client60SKT\r\n" trims to the second name and returns true.
                if (APIuser.Equals("client60sk", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client60skt", StringComparison.OrdinalIgnoreCase))
                    isBexamedSk = true;
            }

            return isBexamedSk;
        }

        /// <summary>
        /// Matches "client61cz" or "client61czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsBOIS(string APIuser)
        {
            bool isBOIS = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client61cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client61czt", StringComparison.OrdinalIgnoreCase))
                    isBOIS = true;
            }

            // False for null, blank and unlisted names alike.
            return isBOIS;
        }

        /// <summary>
        /// Matches "client62cz" or "client62czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsCalberioCz(string APIuser)
        {
            bool isCalberioCz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client62 cz" keeps its inner space after Trim and matches neither name.
                if (APIuser.Equals("client62cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client62czt", StringComparison.OrdinalIgnoreCase))
                    isCalberioCz = true;
            }

            return isCalberioCz;
        }

        /// <summary>
        /// Matches "client63cz" or "client63czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsChilliDoctorcz(string APIuser)
        {
            bool isChilliDoctorcz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client63CZT" matches the second name; case is ignored for every character.
                if (APIuser.Equals("client63cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client63czt", StringComparison.OrdinalIgnoreCase))
                    isChilliDoctorcz = true;
            }

            return isChilliDoctorcz;
        }

        /// <summary>
        /// Matches "client64cz" or "client64czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsChilliLab(string APIuser)
        {
            bool isChilliLab = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // This test rejects input that Trim reduced to an empty string.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client64cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client64czt", StringComparison.OrdinalIgnoreCase))
                    isChilliLab = true;
            }

            return isChilliLab;
        }

        /// <summary>
        /// Matches "client65cz" or "client65czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsDallavel(string APIuser)
        {
            bool isDallavel = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client65c" and "client65czt2" both return false; only whole-string equality
                // counts.
                if (APIuser.Equals("client65cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client65czt", StringComparison.OrdinalIgnoreCase))
                    isDallavel = true;
            }

            return isDallavel;
        }

        /// <summary>
        /// Matches "client66cz" or "client66czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsDianaCompany(string APIuser)
        {
            bool isDianaCompany = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // " client66cz" trims to the first name and returns true.
                if (APIuser.Equals("client66cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client66czt", StringComparison.OrdinalIgnoreCase))
                    isDianaCompany = true;
            }

            return isDianaCompany;
        }

        /// <summary>
        /// Matches "client67cz" or "client67czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsDivesoft(string APIuser)
        {
            bool isDivesoft = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client67cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client67czt", StringComparison.OrdinalIgnoreCase))
                    isDivesoft = true;
            }

            // The result is a pure function of the argument: no field is read or written.
            return isDivesoft;
        }

        /// <summary>
        /// Matches "client68cz" or "client68czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsDorvetia(string APIuser)
        {
            bool isDorvetia = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "CLIENT68CZT" equals the second name ignoring case.
                if (APIuser.Equals("client68cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client68czt", StringComparison.OrdinalIgnoreCase))
                    isDorvetia = true;
            }

            return isDorvetia;
        }

        /// <summary>
        /// Matches "client69cz" or "client69czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsDravoLix(string APIuser)
        {
            bool isDravoLix = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client69" alone is not listed and returns false.
                if (APIuser.Equals("client69cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client69czt", StringComparison.OrdinalIgnoreCase))
                    isDravoLix = true;
            }

            return isDravoLix;
        }

        /// <summary>
        /// Matches "client70cz" or "client70czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsEposPrint(string APIuser)
        {
            bool isEposPrint = false;

            // Skipping Trim on null or "" keeps this call from throwing.
            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client70cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client70czt", StringComparison.OrdinalIgnoreCase))
                    isEposPrint = true;
            }

            return isEposPrint;
        }

        /// <summary>
        /// Matches "client71cz" or "client71czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsEuropackcz(string APIuser)
        {
            bool isEuropackcz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client71cz\t" loses the tab in Trim and matches the first name.
                if (APIuser.Equals("client71cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client71czt", StringComparison.OrdinalIgnoreCase))
                    isEuropackcz = true;
            }

            return isEuropackcz;
        }

        /// <summary>
        /// Matches "client72cz" or "client72czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsExaltedStore(string APIuser)
        {
            bool isExaltedStore = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client72cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client72czt", StringComparison.OrdinalIgnoreCase))
                    isExaltedStore = true;
            }

            // Returns false when neither name matched; no other outcome is possible.
            return isExaltedStore;
        }

        /// <summary>
        /// Matches "client73cz" or "client73czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsExpresMenu(string APIuser)
        {
            bool isExpresMenu = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "xclient73cz" contains the first name but is not equal to it, so the result is
                // false.
                if (APIuser.Equals("client73cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client73czt", StringComparison.OrdinalIgnoreCase))
                    isExpresMenu = true;
            }

            return isExpresMenu;
        }

        /// <summary>
        /// Matches "client74cz" or "client74czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsGartevioCompany(string APIuser)
        {
            bool isGartevioCompany = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // Reached with "" when the argument held only whitespace; such calls return false
            // here.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client74cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client74czt", StringComparison.OrdinalIgnoreCase))
                    isGartevioCompany = true;
            }

            return isGartevioCompany;
        }

        /// <summary>
        /// Matches "client75cz" or "client75czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsGolemtechcz(string APIuser)
        {
            bool isGolemtechcz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "Client75Czt" matches the second name ignoring case.
                if (APIuser.Equals("client75cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client75czt", StringComparison.OrdinalIgnoreCase))
                    isGolemtechcz = true;
            }

            return isGolemtechcz;
        }

        /// <summary>
        /// Matches "client76cz" or "client76czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsGreenfood(string APIuser)
        {
            bool isGreenfood = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // " client76czt " trims to the second name and returns true.
                if (APIuser.Equals("client76cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client76czt", StringComparison.OrdinalIgnoreCase))
                    isGreenfood = true;
            }

            return isGreenfood;
        }

        /// <summary>
        /// Matches "client77cz" or "client77czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsHomegym(string APIuser)
        {
            bool isHomegym = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client77cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client77czt", StringComparison.OrdinalIgnoreCase))
                    isHomegym = true;
            }

            // Unlisted names, null and blank input all end here with the initial false.
            return isHomegym;
        }

        /// <summary>
        /// Matches "client78cz" or "client78czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsHotChip(string APIuser)
        {
            bool isHotChip = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client78czt" matches; "client78czte" does not.
                if (APIuser.Equals("client78cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client78czt", StringComparison.OrdinalIgnoreCase))
                    isHotChip = true;
            }

            return isHotChip;
        }

        /// <summary>
        /// Matches "client79cz" or "client79czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsJkstylcz(string APIuser)
        {
            bool isJkstylcz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // A null argument fails this test as well as the one before, so false is returned
            // without an exception.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client79cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client79czt", StringComparison.OrdinalIgnoreCase))
                    isJkstylcz = true;
            }

            return isJkstylcz;
        }

        /// <summary>
        /// Matches "client80cz" or "client80czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsKoelnercz(string APIuser)
        {
            bool isKoelnercz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "CLIENT80CZ" equals the first name ignoring case.
                if (APIuser.Equals("client80cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client80czt", StringComparison.OrdinalIgnoreCase))
                    isKoelnercz = true;
            }

            return isKoelnercz;
        }

        /// <summary>
        /// Matches "client81cz" or "client81czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsKonoteka(string APIuser)
        {
            bool isKonoteka = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client81sk" is rejected: only the "cz" pair exists for this number.
                if (APIuser.Equals("client81cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client81czt", StringComparison.OrdinalIgnoreCase))
                    isKonoteka = true;
            }

            return isKonoteka;
        }

        /// <summary>
        /// Matches "client82cz" or "client82czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsKoralky(string APIuser)
        {
            bool isKoralky = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // Blank input stops here with false.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client82cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client82czt", StringComparison.OrdinalIgnoreCase))
                    isKoralky = true;
            }

            return isKoralky;
        }

        /// <summary>
        /// Matches "client83cz" or "client83czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsLacnePostreky(string APIuser)
        {
            bool isLacnePostreky = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "\nclient83czt" trims to the second name and returns true.
                if (APIuser.Equals("client83cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client83czt", StringComparison.OrdinalIgnoreCase))
                    isLacnePostreky = true;
            }

            return isLacnePostreky;
        }

        /// <summary>
        /// Matches "client84cz" or "client84czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsLavatronic(string APIuser)
        {
            bool isLavatronic = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client84cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client84czt", StringComparison.OrdinalIgnoreCase))
                    isLavatronic = true;
            }

            // The one assignment inside the match is the only way this result becomes true.
            return isLavatronic;
        }

        /// <summary>
        /// Matches "client85cz" or "client85czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsLefayCz(string APIuser)
        {
            bool isLefayCz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client85cz1" is not listed and returns false.
                if (APIuser.Equals("client85cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client85czt", StringComparison.OrdinalIgnoreCase))
                    isLefayCz = true;
            }

            return isLefayCz;
        }

        /// <summary>
        /// Matches "client86cz" or "client86czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsLevnekominyCz(string APIuser)
        {
            bool isLevnekominyCz = false;

            // Trim is guarded because it would throw on null.
            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client86cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client86czt", StringComparison.OrdinalIgnoreCase))
                    isLevnekominyCz = true;
            }

            return isLevnekominyCz;
        }

        /// <summary>
        /// Matches "client87cz" or "client87czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsMojeMana(string APIuser)
        {
            bool isMojeMana = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "Client87Cz" matches the first name ignoring case.
                if (APIuser.Equals("client87cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client87czt", StringComparison.OrdinalIgnoreCase))
                    isMojeMana = true;
            }

            return isMojeMana;
        }

        /// <summary>
        /// Matches "client88cz" or "client88czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsOvostromkyCz(string APIuser)
        {
            bool isOvostromkyCz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // An argument of spaces and tabs reaches this test as "" and is rejected.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client88cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client88czt", StringComparison.OrdinalIgnoreCase))
                    isOvostromkyCz = true;
            }

            return isOvostromkyCz;
        }

        /// <summary>
        /// Matches "client89cz" or "client89czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsPodlahyplotzCz(string APIuser)
        {
            bool isPodlahyplotzCz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client89czt " trims to the second name; "client89czz" matches none.
                if (APIuser.Equals("client89cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client89czt", StringComparison.OrdinalIgnoreCase))
                    isPodlahyplotzCz = true;
            }

            return isPodlahyplotzCz;
        }

        /// <summary>
        /// Matches "client90cz" or "client90czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsPrintstep(string APIuser)
        {
            bool isPrintstep = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client90cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client90czt", StringComparison.OrdinalIgnoreCase))
                    isPrintstep = true;
            }

            // False for every unlisted name, so a caller cannot tell blank input from an unknown
            // name.
            return isPrintstep;
        }

        /// <summary>
        /// Matches "client91cz" or "client91czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsRalneRex(string APIuser)
        {
            bool isRalneRex = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "CLIENT91CZT" equals the second name ignoring case.
                if (APIuser.Equals("client91cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client91czt", StringComparison.OrdinalIgnoreCase))
                    isRalneRex = true;
            }

            return isRalneRex;
        }

        /// <summary>
        /// Matches "client92cz" or "client92czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsSluchadlaProZivotcz(string APIuser)
        {
            bool isSluchadlaProZivotcz = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            // Null input fails here after skipping the trim above.
            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client92cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client92czt", StringComparison.OrdinalIgnoreCase))
                    isSluchadlaProZivotcz = true;
            }

            return isSluchadlaProZivotcz;
        }

        /// <summary>
        /// Matches "client93sk" or "client93skt" after trimming, ignoring case.
        /// </summary>
        public static bool IsStorageSk(string APIuser)
        {
            bool isStorageSk = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client93cz" returns false: only the "sk" pair is listed for this client.
                if (APIuser.Equals("client93sk", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client93skt", StringComparison.OrdinalIgnoreCase))
                    isStorageSk = true;
            }

            return isStorageSk;
        }

        /// <summary>
        /// Matches "client94cz" or "client94czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsSvetluska(string APIuser)
        {
            bool isSvetluska = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // " client94cz " trims to the first name and returns true.
                if (APIuser.Equals("client94cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client94czt", StringComparison.OrdinalIgnoreCase))
                    isSvetluska = true;
            }

            return isSvetluska;
        }

        /// <summary>
        /// Matches "client95cz" or "client95czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsSvojtka(string APIuser)
        {
            bool isSvojtka = false;

            // The guard lets Trim run only on a non-empty reference.
            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client95cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client95czt", StringComparison.OrdinalIgnoreCase))
                    isSvojtka = true;
            }

            return isSvojtka;
        }

        /// <summary>
        /// Matches "client96cz" or "client96czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsTopeniLevne(string APIuser)
        {
            bool isTopeniLevne = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client96czt1" is longer than either name and returns false.
                if (APIuser.Equals("client96cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client96czt", StringComparison.OrdinalIgnoreCase))
                    isTopeniLevne = true;
            }

            return isTopeniLevne;
        }

        /// <summary>
        /// Matches "client97cz" or "client97czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsTrime(string APIuser)
        {
            bool isTrime = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "Client97CZ" equals the first name ignoring case.
                if (APIuser.Equals("client97cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client97czt", StringComparison.OrdinalIgnoreCase))
                    isTrime = true;
            }

            return isTrime;
        }

        /// <summary>
        /// Matches "client98sk" or "client98skt" after trimming, ignoring case.
        /// </summary>
        public static bool IsVelletraSk(string APIuser)
        {
            bool isVelletraSk = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                // "client98skt\t" trims to the second name and returns true; "client98czt" matches
                // neither.
                if (APIuser.Equals("client98sk", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client98skt", StringComparison.OrdinalIgnoreCase))
                    isVelletraSk = true;
            }

            return isVelletraSk;
        }

        /// <summary>
        /// Matches "client99cz" or "client99czt" after trimming, ignoring case.
        /// </summary>
        public static bool IsVentilaVzduchotechnika(string APIuser)
        {
            bool isVentilaVzduchotechnika = false;

            if (!string.IsNullOrEmpty(APIuser))
                APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("client99cz", StringComparison.OrdinalIgnoreCase) ||
                    APIuser.Equals("client99czt", StringComparison.OrdinalIgnoreCase))
                    isVentilaVzduchotechnika = true;
            }

            // Returns false for null, blank and unlisted names; the result depends on the argument
            // alone.
            return isVentilaVzduchotechnika;
        }
    }
}

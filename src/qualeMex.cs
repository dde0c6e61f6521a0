/*
 * Returns an array of name strings chosen by a numeric version and a category string. Every name
 * is fetched at call time from StringTable by an integer key. The lowered category is compared
 * against lowered StringTable entries in a fixed order, and the first matching list is returned
 * directly. Versions 2003 and 2007 share one set of lists, 2010 repeats most of them, and 2013 has
 * its own short lists. A version or category with no branch, and any exception raised during the
 * lookup, all end in the same one-element fallback array.
 */
using System;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
using Aspose.Email;
using Aspose.Email.Outlook;
using Aspose.Email.Exceptions;

namespace qualeMex
{
    public partial class qualeMex : Form
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it always runs as its own call
        /// frame. Only the category comparison ignores letter case. The version must equal 2003,
        /// 2007, 2010 or 2013 exactly; any other value, such as 2016, skips every branch and gets
        /// the fallback. For a known version, the category tests run top to bottom and the first
        /// equal one wins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string[] GetVersionFieldNames(int version, string category, string mode)
        {
            // The fallback holds one empty string rather than no elements. A caller that tests
            // Length == 0 will not detect a miss. It has to look at the first element, which is ""
            // when nothing matched.
            string[] empty = new string[] { "" };
            // result is assigned only on the fallback paths below. Every successful match returns
            // from inside the try without touching this variable.
            string[] result = null;
            // The try covers every lookup. A null category makes ToLower throw
            // NullReferenceException, and StringTable.Get may also throw. Either way control
            // passes to the catch, and the caller gets the fallback rather than an exception.
            try
            {
                // 2003 and 2007 share this branch, so for any category the two versions return the
                // same names in the same order.
                if (version == 2003 || version == 2007)
                {
                    // Both sides are lowered with the current culture before comparing, so a
                    // category written in any letter case matches its table entry.
                    // category.ToLower() is not stored, so each test lowers it again.
                    if (category.ToLower() == StringTable.Get(229088).ToLower())
                    {
                        // Seven names. A new array is built on every call, so a caller can change
                        // its elements without affecting what later calls return.
                        return new string[] { StringTable.Get(227966), StringTable.Get(245652), StringTable.Get(245666), StringTable.Get(227952), StringTable.Get(227938), StringTable.Get(227980), StringTable.Get(222740) };
                    }
                    // Example: with version 2007 and a category equal to StringTable.Get(24086) in
                    // any letter case, the first test fails and this one matches. The result is
                    // the three-element array below.
                    if (category.ToLower() == StringTable.Get(24086).ToLower())
                    {
                        return new string[] { StringTable.Get(227994), StringTable.Get(228008), StringTable.Get(228302) };
                    }
                    // This category gives a single-element array here, and the 2010 branch returns
                    // the same one entry.
                    if (category.ToLower() == StringTable.Get(234388).ToLower())
                    {
                        return new string[] { StringTable.Get(228174) };
                    }
                    // The 2010 branch has a matching test that returns the same literal list. An
                    // edit to this list therefore leaves 2010 unchanged unless the list below is
                    // edited too.
                    if (category.ToLower() == StringTable.Get(822).ToLower())
                    {
                        // Several keys occur twice in this literal: 229502, 229280, 229242 and
                        // 230002. The returned array can therefore hold repeated names and should
                        // not be treated as a set. Element order follows the literal, and
                        // StringTable.Get runs once per element on every call.
                        return new string[] { StringTable.Get(229242), StringTable.Get(229280), StringTable.Get(229316), StringTable.Get(229434), StringTable.Get(229472), StringTable.Get(229502),
                            StringTable.Get(229530), StringTable.Get(245680), StringTable.Get(229544), StringTable.Get(229558), StringTable.Get(229598), StringTable.Get(229612),
                            StringTable.Get(229502), StringTable.Get(230254), StringTable.Get(229626), StringTable.Get(229640), StringTable.Get(229670), StringTable.Get(229684),
                            StringTable.Get(229698), StringTable.Get(229712), StringTable.Get(229726), StringTable.Get(229768), StringTable.Get(229810), StringTable.Get(229904),
                            StringTable.Get(229960), StringTable.Get(230016), StringTable.Get(230072), StringTable.Get(230326), StringTable.Get(230800), StringTable.Get(230816),
                            StringTable.Get(230616), StringTable.Get(231552), StringTable.Get(230580), StringTable.Get(231566), StringTable.Get(229974), StringTable.Get(230002),
                            StringTable.Get(230150), StringTable.Get(230208), StringTable.Get(230268), StringTable.Get(230340), StringTable.Get(230390), StringTable.Get(229740),
                            StringTable.Get(229754), StringTable.Get(230426), StringTable.Get(230464), StringTable.Get(230492), StringTable.Get(230136), StringTable.Get(229928),
                            StringTable.Get(230002), StringTable.Get(229280), StringTable.Get(229242), StringTable.Get(230526), StringTable.Get(230654), StringTable.Get(230704),
                            StringTable.Get(230760), StringTable.Get(229366), StringTable.Get(229406), StringTable.Get(229420), StringTable.Get(230030), StringTable.Get(229988),
                            StringTable.Get(229206), StringTable.Get(230854), StringTable.Get(230892), StringTable.Get(230906), StringTable.Get(230920), StringTable.Get(230982),
                            StringTable.Get(230996), StringTable.Get(231010), StringTable.Get(231024), StringTable.Get(231038), StringTable.Get(231052), StringTable.Get(231066),
                            StringTable.Get(230044), StringTable.Get(230566), StringTable.Get(230746), StringTable.Get(231080), StringTable.Get(231132), StringTable.Get(230194),
                            StringTable.Get(230058), StringTable.Get(229856), StringTable.Get(231184), StringTable.Get(231220), StringTable.Get(229330), StringTable.Get(231268),
                            StringTable.Get(231282), StringTable.Get(231320), StringTable.Get(231360), StringTable.Get(231396), StringTable.Get(231436), StringTable.Get(231482),
                            StringTable.Get(245694)
                        };
                    }
                    // If a category lowers to the same text as an earlier tested entry, the
                    // earlier branch wins. This test is reached only after the four earlier
                    // category tests have failed.
                    if (category.ToLower() == StringTable.Get(802).ToLower())
                    {
                        // The longest list in the method. Key 245766 occurs twice, and the keys
                        // mostly run in steps of 14, but later elements jump to other ranges. The
                        // 2010 branch builds an identical literal from the same keys.
                        return new string[] { StringTable.Get(245708), StringTable.Get(245724), StringTable.Get(245738), StringTable.Get(245752), StringTable.Get(245766), StringTable.Get(245780),
                            StringTable.Get(245794), StringTable.Get(245808), StringTable.Get(245822), StringTable.Get(245836), StringTable.Get(245850), StringTable.Get(245766),
                            StringTable.Get(245864), StringTable.Get(245878), StringTable.Get(245892), StringTable.Get(245906), StringTable.Get(245920), StringTable.Get(245934),
                            StringTable.Get(245948), StringTable.Get(245962), StringTable.Get(245976), StringTable.Get(245990), StringTable.Get(246004), StringTable.Get(246018),
                            StringTable.Get(246032), StringTable.Get(246046), StringTable.Get(246060), StringTable.Get(246074), StringTable.Get(246088), StringTable.Get(246102),
                            StringTable.Get(246116), StringTable.Get(246130), StringTable.Get(246144), StringTable.Get(246158), StringTable.Get(246172), StringTable.Get(246186),
                            StringTable.Get(246200), StringTable.Get(246214), StringTable.Get(246228), StringTable.Get(246242), StringTable.Get(246256), StringTable.Get(246270),
                            StringTable.Get(246284), StringTable.Get(246298), StringTable.Get(246312), StringTable.Get(246326), StringTable.Get(246340), StringTable.Get(246354),
                            StringTable.Get(246368), StringTable.Get(246382), StringTable.Get(246396), StringTable.Get(246410), StringTable.Get(246424), StringTable.Get(246438),
                            StringTable.Get(246452), StringTable.Get(246466), StringTable.Get(246480), StringTable.Get(246494), StringTable.Get(246508), StringTable.Get(246522),
                            StringTable.Get(246536), StringTable.Get(246550), StringTable.Get(246564), StringTable.Get(246578), StringTable.Get(246592), StringTable.Get(246606),
                            StringTable.Get(246620), StringTable.Get(246634), StringTable.Get(246648), StringTable.Get(246662), StringTable.Get(246676), StringTable.Get(246690),
                            StringTable.Get(246704), StringTable.Get(246718), StringTable.Get(246732), StringTable.Get(246746), StringTable.Get(246760), StringTable.Get(246774),
                            StringTable.Get(246788), StringTable.Get(246802), StringTable.Get(246816), StringTable.Get(246832), StringTable.Get(246848), StringTable.Get(246864),
                            StringTable.Get(246880), StringTable.Get(246894), StringTable.Get(246908), StringTable.Get(246922), StringTable.Get(246936), StringTable.Get(222648),
                            StringTable.Get(222766), StringTable.Get(228246), StringTable.Get(246950), StringTable.Get(246964), StringTable.Get(246978), StringTable.Get(228218),
                            StringTable.Get(246992), StringTable.Get(247006), StringTable.Get(247020), StringTable.Get(247034), StringTable.Get(24902), StringTable.Get(247048),
                            StringTable.Get(247062), StringTable.Get(247076), StringTable.Get(247090), StringTable.Get(247104), StringTable.Get(24874), StringTable.Get(247118),
                            StringTable.Get(247132), StringTable.Get(247146), StringTable.Get(247160), StringTable.Get(247174), StringTable.Get(247188), StringTable.Get(247202),
                            StringTable.Get(231754), StringTable.Get(231768), StringTable.Get(231914), StringTable.Get(232952), StringTable.Get(232684), StringTable.Get(231858),
                            StringTable.Get(231810), StringTable.Get(232250), StringTable.Get(231928), StringTable.Get(232026), StringTable.Get(231782), StringTable.Get(231796),
                            StringTable.Get(232776), StringTable.Get(247216), StringTable.Get(232040), StringTable.Get(232462), StringTable.Get(232476), StringTable.Get(233036),
                            StringTable.Get(232924), StringTable.Get(231970), StringTable.Get(233050), StringTable.Get(232504), StringTable.Get(233064), StringTable.Get(232082),
                            StringTable.Get(232096), StringTable.Get(232518), StringTable.Get(232910), StringTable.Get(232698), StringTable.Get(232712), StringTable.Get(232138),
                            StringTable.Get(232124), StringTable.Get(232110), StringTable.Get(232532), StringTable.Get(232546), StringTable.Get(232938), StringTable.Get(230952),
                            StringTable.Get(233078), StringTable.Get(233110), StringTable.Get(232180), StringTable.Get(232166), StringTable.Get(232194), StringTable.Get(232208),
                            StringTable.Get(232574), StringTable.Get(232588), StringTable.Get(232294), StringTable.Get(232222), StringTable.Get(232236)
                        };
                    }
                    // This is the last category test for 2003 and 2007. If it also fails, control
                    // leaves the if chain and reaches the fallback assignment.
                    if (category.ToLower() == StringTable.Get(233124).ToLower())
                    {
                        // Keys 233272, 231872 and 233374 each occur twice here, so repeated names
                        // appear in the result. The 2010 branch returns the same sequence.
                        return new string[] { StringTable.Get(233138), StringTable.Get(233174), StringTable.Get(233188), StringTable.Get(233202), StringTable.Get(233216), StringTable.Get(233230),
                            StringTable.Get(233244), StringTable.Get(233258), StringTable.Get(233272), StringTable.Get(231998), StringTable.Get(232462), StringTable.Get(233328),
                            StringTable.Get(233360), StringTable.Get(231872), StringTable.Get(233374), StringTable.Get(233388), StringTable.Get(232518), StringTable.Get(233402),
                            StringTable.Get(233416), StringTable.Get(233430), StringTable.Get(232068), StringTable.Get(233444), StringTable.Get(233486), StringTable.Get(233514),
                            StringTable.Get(229316), StringTable.Get(233528), StringTable.Get(230952), StringTable.Get(233574), StringTable.Get(233608), StringTable.Get(233652),
                            StringTable.Get(233272), StringTable.Get(233666), StringTable.Get(231872), StringTable.Get(233374), StringTable.Get(232082), StringTable.Get(233724),
                            StringTable.Get(231184), StringTable.Get(230800), StringTable.Get(233774), StringTable.Get(233808), StringTable.Get(233822), StringTable.Get(233836),
                            StringTable.Get(233850), StringTable.Get(233864), StringTable.Get(233878), StringTable.Get(233892), StringTable.Get(233904), StringTable.Get(233286),
                            StringTable.Get(233458), StringTable.Get(233300), StringTable.Get(233314), StringTable.Get(233472)
                        };
                    }
                }
                else if (version == 2010)
                {
                    // For 2010 the category tests run in the same order and use the same
                    // StringTable keys as for 2003 and 2007, so identical input categories select
                    // the same positions.
                    if (category.ToLower() == StringTable.Get(229088).ToLower())
                    {
                        // This branch returns the value held in firstGroupFields2010 instead of
                        // building a new array from StringTable keys. Its contents come from
                        // wherever that member is set, not from the seven-name literal used for
                        // 2003 and 2007.
                        return firstGroupFields2010;
                    }
                    if (category.ToLower() == StringTable.Get(24086).ToLower())
                    {
                        // Like the branch above, this returns the stored secondGroupFields2010
                        // value rather than a list built here. The 2010 result for this category
                        // can therefore differ from the three names returned for 2003 and 2007.
                        return secondGroupFields2010;
                    }
                    // Identical to the 2003 and 2007 result: a new one-element array built from
                    // key 228174.
                    if (category.ToLower() == StringTable.Get(234388).ToLower())
                    {
                        return new string[] { StringTable.Get(228174) };
                    }
                    // From here to the end of the 2010 branch, every list is a copy of the
                    // matching 2003 and 2007 literal, including its repeated keys.
                    if (category.ToLower() == StringTable.Get(822).ToLower())
                    {
                        return new string[] { StringTable.Get(229242), StringTable.Get(229280), StringTable.Get(229316), StringTable.Get(229434), StringTable.Get(229472), StringTable.Get(229502),
                            StringTable.Get(229530), StringTable.Get(245680), StringTable.Get(229544), StringTable.Get(229558), StringTable.Get(229598), StringTable.Get(229612),
                            StringTable.Get(229502), StringTable.Get(230254), StringTable.Get(229626), StringTable.Get(229640), StringTable.Get(229670), StringTable.Get(229684),
                            StringTable.Get(229698), StringTable.Get(229712), StringTable.Get(229726), StringTable.Get(229768), StringTable.Get(229810), StringTable.Get(229904),
                            StringTable.Get(229960), StringTable.Get(230016), StringTable.Get(230072), StringTable.Get(230326), StringTable.Get(230800), StringTable.Get(230816),
                            StringTable.Get(230616), StringTable.Get(231552), StringTable.Get(230580), StringTable.Get(231566), StringTable.Get(229974), StringTable.Get(230002),
                            StringTable.Get(230150), StringTable.Get(230208), StringTable.Get(230268), StringTable.Get(230340), StringTable.Get(230390), StringTable.Get(229740),
                            StringTable.Get(229754), StringTable.Get(230426), StringTable.Get(230464), StringTable.Get(230492), StringTable.Get(230136), StringTable.Get(229928),
                            StringTable.Get(230002), StringTable.Get(229280), StringTable.Get(229242), StringTable.Get(230526), StringTable.Get(230654), StringTable.Get(230704),
                            StringTable.Get(230760), StringTable.Get(229366), StringTable.Get(229406), StringTable.Get(229420), StringTable.Get(230030), StringTable.Get(229988),
                            StringTable.Get(229206), StringTable.Get(230854), StringTable.Get(230892), StringTable.Get(230906), StringTable.Get(230920), StringTable.Get(230982),
                            StringTable.Get(230996), StringTable.Get(231010), StringTable.Get(231024), StringTable.Get(231038), StringTable.Get(231052), StringTable.Get(231066),
                            StringTable.Get(230044), StringTable.Get(230566), StringTable.Get(230746), StringTable.Get(231080), StringTable.Get(231132), StringTable.Get(230194),
                            StringTable.Get(230058), StringTable.Get(229856), StringTable.Get(231184), StringTable.Get(231220), StringTable.Get(229330), StringTable.Get(231268),
                            StringTable.Get(231282), StringTable.Get(231320), StringTable.Get(231360), StringTable.Get(231396), StringTable.Get(231436), StringTable.Get(231482),
                            StringTable.Get(245694)
                        };
                    }
                    // Example: with version 2010 and a category matching StringTable.Get(802), the
                    // first four tests fail and this one returns the long list. The same list
                    // comes back for version 2003 with that category.
                    if (category.ToLower() == StringTable.Get(802).ToLower())
                    {
                        return new string[] { StringTable.Get(245708), StringTable.Get(245724), StringTable.Get(245738), StringTable.Get(245752), StringTable.Get(245766), StringTable.Get(245780),
                            StringTable.Get(245794), StringTable.Get(245808), StringTable.Get(245822), StringTable.Get(245836), StringTable.Get(245850), StringTable.Get(245766),
                            StringTable.Get(245864), StringTable.Get(245878), StringTable.Get(245892), StringTable.Get(245906), StringTable.Get(245920), StringTable.Get(245934),
                            StringTable.Get(245948), StringTable.Get(245962), StringTable.Get(245976), StringTable.Get(245990), StringTable.Get(246004), StringTable.Get(246018),
                            StringTable.Get(246032), StringTable.Get(246046), StringTable.Get(246060), StringTable.Get(246074), StringTable.Get(246088), StringTable.Get(246102),
                            StringTable.Get(246116), StringTable.Get(246130), StringTable.Get(246144), StringTable.Get(246158), StringTable.Get(246172), StringTable.Get(246186),
                            StringTable.Get(246200), StringTable.Get(246214), StringTable.Get(246228), StringTable.Get(246242), StringTable.Get(246256), StringTable.Get(246270),
                            StringTable.Get(246284), StringTable.Get(246298), StringTable.Get(246312), StringTable.Get(246326), StringTable.Get(246340), StringTable.Get(246354),
                            StringTable.Get(246368), StringTable.Get(246382), StringTable.Get(246396), StringTable.Get(246410), StringTable.Get(246424), StringTable.Get(246438),
                            StringTable.Get(246452), StringTable.Get(246466), StringTable.Get(246480), StringTable.Get(246494), StringTable.Get(246508), StringTable.Get(246522),
                            StringTable.Get(246536), StringTable.Get(246550), StringTable.Get(246564), StringTable.Get(246578), StringTable.Get(246592), StringTable.Get(246606),
                            StringTable.Get(246620), StringTable.Get(246634), StringTable.Get(246648), StringTable.Get(246662), StringTable.Get(246676), StringTable.Get(246690),
                            StringTable.Get(246704), StringTable.Get(246718), StringTable.Get(246732), StringTable.Get(246746), StringTable.Get(246760), StringTable.Get(246774),
                            StringTable.Get(246788), StringTable.Get(246802), StringTable.Get(246816), StringTable.Get(246832), StringTable.Get(246848), StringTable.Get(246864),
                            StringTable.Get(246880), StringTable.Get(246894), StringTable.Get(246908), StringTable.Get(246922), StringTable.Get(246936), StringTable.Get(222648),
                            StringTable.Get(222766), StringTable.Get(228246), StringTable.Get(246950), StringTable.Get(246964), StringTable.Get(246978), StringTable.Get(228218),
                            StringTable.Get(246992), StringTable.Get(247006), StringTable.Get(247020), StringTable.Get(247034), StringTable.Get(24902), StringTable.Get(247048),
                            StringTable.Get(247062), StringTable.Get(247076), StringTable.Get(247090), StringTable.Get(247104), StringTable.Get(24874), StringTable.Get(247118),
                            StringTable.Get(247132), StringTable.Get(247146), StringTable.Get(247160), StringTable.Get(247174), StringTable.Get(247188), StringTable.Get(247202),
                            StringTable.Get(231754), StringTable.Get(231768), StringTable.Get(231914), StringTable.Get(232952), StringTable.Get(232684), StringTable.Get(231858),
                            StringTable.Get(231810), StringTable.Get(232250), StringTable.Get(231928), StringTable.Get(232026), StringTable.Get(231782), StringTable.Get(231796),
                            StringTable.Get(232776), StringTable.Get(247216), StringTable.Get(232040), StringTable.Get(232462), StringTable.Get(232476), StringTable.Get(233036),
                            StringTable.Get(232924), StringTable.Get(231970), StringTable.Get(233050), StringTable.Get(232504), StringTable.Get(233064), StringTable.Get(232082),
                            StringTable.Get(232096), StringTable.Get(232518), StringTable.Get(232910), StringTable.Get(232698), StringTable.Get(232712), StringTable.Get(232138),
                            StringTable.Get(232124), StringTable.Get(232110), StringTable.Get(232532), StringTable.Get(232546), StringTable.Get(232938), StringTable.Get(230952),
                            StringTable.Get(233078), StringTable.Get(233110), StringTable.Get(232180), StringTable.Get(232166), StringTable.Get(232194), StringTable.Get(232208),
                            StringTable.Get(232574), StringTable.Get(232588), StringTable.Get(232294), StringTable.Get(232222), StringTable.Get(232236)
                        };
                    }
                    // This is the last test for 2010. A category matching none of the six tests
                    // falls through to the fallback below.
                    if (category.ToLower() == StringTable.Get(233124).ToLower())
                    {
                        return new string[] { StringTable.Get(233138), StringTable.Get(233174), StringTable.Get(233188), StringTable.Get(233202), StringTable.Get(233216), StringTable.Get(233230),
                            StringTable.Get(233244), StringTable.Get(233258), StringTable.Get(233272), StringTable.Get(231998), StringTable.Get(232462), StringTable.Get(233328),
                            StringTable.Get(233360), StringTable.Get(231872), StringTable.Get(233374), StringTable.Get(233388), StringTable.Get(232518), StringTable.Get(233402),
                            StringTable.Get(233416), StringTable.Get(233430), StringTable.Get(232068), StringTable.Get(233444), StringTable.Get(233486), StringTable.Get(233514),
                            StringTable.Get(229316), StringTable.Get(233528), StringTable.Get(230952), StringTable.Get(233574), StringTable.Get(233608), StringTable.Get(233652),
                            StringTable.Get(233272), StringTable.Get(233666), StringTable.Get(231872), StringTable.Get(233374), StringTable.Get(232082), StringTable.Get(233724),
                            StringTable.Get(231184), StringTable.Get(230800), StringTable.Get(233774), StringTable.Get(233808), StringTable.Get(233822), StringTable.Get(233836),
                            StringTable.Get(233850), StringTable.Get(233864), StringTable.Get(233878), StringTable.Get(233892), StringTable.Get(233904), StringTable.Get(233286),
                            StringTable.Get(233458), StringTable.Get(233300), StringTable.Get(233314), StringTable.Get(233472)
                        };
                    }
                }
                else if (version == 2013)
                {
                    // 2013 tests only three categories. A category equal to
                    // StringTable.Get(24086), StringTable.Get(234388) or StringTable.Get(233124)
                    // finds no branch here. Example: version 2013 with the 24086 category returns
                    // the fallback, while version 2007 with the same category returns three names.
                    if (category.ToLower() == StringTable.Get(229088).ToLower())
                    {
                        // Three names from keys that are not used in the 2003 and 2007 list for
                        // this category, so results differ by version even for the same category.
                        return new string[] { StringTable.Get(234226), StringTable.Get(227914), StringTable.Get(234206) };
                    }
                    if (category.ToLower() == StringTable.Get(822).ToLower())
                    {
                        // Two names. Key 25296 is also the only element returned for the next
                        // category.
                        return new string[] { StringTable.Get(25296), StringTable.Get(25254) };
                    }
                    if (category.ToLower() == StringTable.Get(802).ToLower())
                    {
                        // A single-element array, rebuilt on every call like the other literal
                        // branches.
                        return new string[] { StringTable.Get(25296) };
                    }
                }
                // Reached only when no branch returned. Either the version matched none of the
                // four values, or the category matched none of that version's tests.
                result = empty;
            }
            catch
            {
                // The catch has no exception type and no variable, so it handles every exception
                // thrown in the try. A failure inside StringTable.Get or ToLower returns exactly
                // the same array as a plain no-match, and the caller cannot tell the two apart.
                result = empty;
            }
            // Only the fallback paths get here, so the value returned at this point is always the
            // one-element empty-string array. Matched lists leave through the earlier return
            // statements.
            return result;
        }
    }
}

using System.Reflection;
using Xunit;

namespace qualeMex.Tests
{
    public class MainWindowTests
    {
        private static string[] FieldNames(global::qualeMex.qualeMex form, int version, string category)
        {
            MethodInfo method = typeof(global::qualeMex.qualeMex).GetMethod("GetVersionFieldNames", BindingFlags.Instance | BindingFlags.NonPublic);
            return (string[])method.Invoke(form, new object[] { version, category, "" });
        }

        [Fact]
        public void GetVersionFieldNamesFollowsTheVersionRules()
        {
            using (var form = new global::qualeMex.qualeMex())
            {
                string[] fallback = { "" };
                // 2003 and 2007 share their lists; the category is matched without regard to case.
                Assert.Equal(7, FieldNames(form, 2003, StringTable.Get(229088)).Length);
                Assert.Equal(FieldNames(form, 2003, StringTable.Get(802)), FieldNames(form, 2007, StringTable.Get(802).ToUpper()));
                Assert.Equal(new[] { StringTable.Get(228174) }, FieldNames(form, 2007, StringTable.Get(234388)));
                // 2013 knows three categories only.
                Assert.Equal(new[] { StringTable.Get(25296), StringTable.Get(25254) }, FieldNames(form, 2013, StringTable.Get(822)));
                Assert.Equal(new[] { StringTable.Get(25296) }, FieldNames(form, 2013, StringTable.Get(802)));
                Assert.Equal(fallback, FieldNames(form, 2013, StringTable.Get(234388)));
                Assert.Equal(fallback, FieldNames(form, 2013, StringTable.Get(233124)));
                // An unknown version and a null category give the one-empty-entry fallback.
                Assert.Equal(fallback, FieldNames(form, 2016, StringTable.Get(802)));
                Assert.Equal(fallback, FieldNames(form, 2003, null));
            }
        }
    }
}

// Stand-in for WinRT's Windows.System.UserProfile.GlobalizationPreferences: the user's language
// list is the current UI culture alone.
namespace Windows.System.UserProfile
{
    using global::System.Collections.Generic;
    using global::System.Globalization;

    public static class GlobalizationPreferences
    {
        public static IReadOnlyList<string> Languages
        {
            get { return new[] { CultureInfo.CurrentUICulture.Name }; }
        }
    }
}

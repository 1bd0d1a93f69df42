// Stand-in for the protector's runtime that 001's original build carried (hidden strings and
// start-up checks). It decodes nothing: Decrypt(n) answers the key "Id" + n, and
// Initialize() does nothing.
namespace StringProtection
{
    public static class StringDecryptor
    {
        public static string Decrypt(int n)
        {
            return "Id" + n;
        }
    }
}

namespace RuntimeProtection
{
    public static class RuntimeInitializer
    {
        public static void Initialize()
        {
        }
    }
}

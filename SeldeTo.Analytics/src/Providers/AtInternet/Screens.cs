/*
 * Builds screen names by joining two to four levels with ::. A null part becomes empty, so
 * Name(null, "home") gives ::home.
 */
namespace SeldeTo.Analytics.Providers.AtInternet
{
    public class Screens
    {
        const string SEPARATOR = "::";
        
        public static string Name(string chapter, string page){
            return chapter + SEPARATOR + page;
        }

        public static string Name(string chapter, string subchapter, string page){
            return chapter + SEPARATOR + subchapter + SEPARATOR + page;
        }

        public static string Name(string chapter, string subchapter, string subsubchapter, string page){
            return chapter + SEPARATOR + subchapter + SEPARATOR + subsubchapter + SEPARATOR + page;
        }

    }
}

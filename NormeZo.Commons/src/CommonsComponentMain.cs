/*
 * Provides a static Init entry point for the Commons library; its body is empty.
 */
using Xamarin.Forms;
using NormeZo.Commons.Services;

namespace NormeZo.Commons
{
    public static class CommonsComponentMain
    {
        public static void Init()
        {
        }
    }
}

/*
 * Context variant that, after the base constructor obtains the login, turns off automatic change
 * detection and lazy loading.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Jalvovan.Print.Data;

namespace EFDataProvider
{
    internal class WelsaLorContextEx : WelsaLorContext
    {
        public WelsaLorContextEx()
        {
            Configuration.AutoDetectChangesEnabled = false;
            Configuration.LazyLoadingEnabled = false;
        }
    }
}

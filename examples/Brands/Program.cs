using System;
using Jalvovan.Print.Data;

namespace Brands
{
    /// <summary>
    /// Logs in (the Login dialog asks), adds the brand named on the command line and lists the brands.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var dao = new BrandDAO();
            dao.Save(new BrandEntity { BrandName = args.Length > 0 ? string.Join(" ", args) : "Example brand" });
            Console.WriteLine("Logged in as {0}. Brands:", DbConstants.Username);
            foreach (var brand in dao.SelectAll())
                Console.WriteLine("  " + brand);
        }
    }
}

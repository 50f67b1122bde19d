/*
 * Wires interfaces to implementations with Ninject, resolves the launch helper from the kernel and
 * runs one vendor import on a worker thread that Main waits for. The vendor is chosen by the
 * VendorName app setting. The helper returns a message string, which is printed, and the program
 * waits for Enter before finishing. An exception from the call is reduced to its innermost message
 * and printed instead.
 */
using Ninject;
using Ninject.Modules;
using System;
using System.Configuration;
using System.Threading;

namespace IOCbinding
{
    internal class VendorServiceModule : NinjectModule
    {
        /// <summary>
        /// A binding is used to tell Ninject which instance to provide when we require a service.
        /// </summary>
        public override void Load()
        {
            //The application passes a request to Ninject to construct an object whose type implements the ILaunchServiceHelper
            Bind<ILaunchServiceHelper>().To<LaunchServiceHelper>();
            // The helper's constructor asks for the concrete VendorA and VendorB classes, which a
            // StandardKernel can build without a binding.
            Bind<IVendorA>().To<VendorA>();
            Bind<IVendorB>().To<VendorB>();
        }
    }

    internal class Program
    {
        private static ILaunchServiceHelper _ServiceHelper;
         
        /// <summary>
        /// Main starts the execution of the program
        /// </summary>
        private static void Main(string[] args)
        {
            Console.WriteLine("Main starting");
            var kernel = new StandardKernel(new VendorServiceModule());
            // The field must be set before the thread starts, because DoWork reads it without
            // checks.
            _ServiceHelper = kernel.Get<ILaunchServiceHelper>();
            Thread t = new Thread(new ThreadStart(() => DoWork() ) );

            t.Start();
            // Join keeps Main from returning until DoWork ends, so the process stays alive for the
            // import and the prompt.
            t.Join();
          }       
           
        private static void DoWork()
        {
            Vendors show = Vendors.None; 
            // A missing or blank setting leaves the choice at None, which the helper reports as
            // unmapped.
            string vendor = ConfigurationManager.AppSettings["VendorName"];
            
            if (!string.IsNullOrWhiteSpace(vendor))
            {
                // Enum.Parse is case-sensitive and accepts a member name such as "VendorB" or a
                // number such as "2". This call is outside the try, so any other text throws.
                show = (Vendors)Enum.Parse(typeof(Vendors), vendor);
            }
            string result = "";

            // The helper always returns a non-empty formatted message, so the loop repeats only if
            // a caught exception has an empty message.
            while (result == "")
            {
                try
                {
                    result = _ServiceHelper.LaunchService(show);
                    Console.WriteLine("Output from  {0} Service call is ,  {1}", show, result);
                    Console.ReadLine();
                }
                catch (Exception ex)
                {
                    string errMsg = string.Empty;
                    // Using the innermost exception shows the root cause rather than a wrapper's
                    // message.
                    Exception baseEx = ex.GetBaseException();
                    if (baseEx != null)
                    {
                        errMsg += baseEx.Message;
                    }
                    else
                    {
                        errMsg += ex.Message;
                    }
                    result = errMsg;
                    Console.WriteLine("Exception, {0}", result);
                }

            }
        }
    }
}

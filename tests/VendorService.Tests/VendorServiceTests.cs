/*
 * Runs LaunchService end to end. xUnit builds a new instance for each test case, so each case gets
 * its own kernel-built helper, temp folder with the page as index.html, and loopback listener
 * served on a background thread. The process-wide default web proxy points at that listener, and
 * Dispose stops it and deletes the folder.
 */
using Ninject;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace IOCbinding
{
    /// <summary>
    /// Runs LaunchService through the program's own kernel, with the vendors' server stand-in as the HTTP proxy.
    /// </summary>
    public class VendorServiceTests : IDisposable
    {
        private readonly ILaunchServiceHelper _serviceHelper = new StandardKernel(new VendorServiceModule()).Get<ILaunchServiceHelper>();
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
        private readonly string _page = "<html><body>" + new string('v', 600) + "</body></html>";
        /// <summary>
        /// Port 0 lets the system pick a free port, which the constructor reads back from
        /// LocalEndpoint for the proxy address.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public VendorServiceTests()
        {
            File.WriteAllText(Path.Combine(_folder, "index.html"), _page);
            _listener.Start();
            // Serve returns once Stop makes the pending accept throw SocketException; IsBackground
            // keeps the thread from holding the process open.
            new Thread(() => VendorSite.Program.Serve(_listener, _folder)) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port);
        }

        public void Dispose()
        {
            _listener.Stop();
            Directory.Delete(_folder, true);
        }

        [Theory]
        [InlineData(Vendors.VendorA)]
        [InlineData(Vendors.VendorB)]
        public void VendorPageIsImported(Vendors vendor)
        {
            Assert.Equal("The Service call is success with output:\n" + _page, _serviceHelper.LaunchService(vendor));
        }

        [Theory]
        [InlineData(Vendors.VendorA)]
        [InlineData(Vendors.VendorB)]
        public void UnreachableServerIsFailure(Vendors vendor)
        {
            // With the listener stopped, the proxy cannot be reached.
            _listener.Stop();
            Assert.Equal("The Service call completed with the following errors:\nFailure", _serviceHelper.LaunchService(vendor));
        }

        [Theory]
        [InlineData(Vendors.VendorC)]
        [InlineData(Vendors.None)]
        public void VendorWithoutClassIsNotMapped(Vendors vendor)
        {
            // The enum's name starts the expected message, e.g. "VendorC is not mapped to a Vendor
            // class."
            Assert.Equal("The Service call completed with the following errors:\n" + vendor + " is not mapped to a Vendor class.", _serviceHelper.LaunchService(vendor));
        }
    }
}

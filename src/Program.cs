namespace Pegasus.Backend.Services.MeasureServer
{
    using Pegasus.Backend.Services.BaseServer;

    /// <summary>
    /// The driver class. 
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// The main callback for image launch. Execution from here is blocking, 
        /// so this is where the Topshelf configuration should immediately take place and not exit.
        /// </summary>
        /// <param name="args">Command arguments</param>
        /// <returns>The return code, zero for success.</returns>
        private static int Main(string[] args)
        {
            // Hands control to the shared service helper and returns its code as the process exit
            // code, where zero means success.
            return new ServiceHelper().RunService<MainService>(); 
        }
    }
}

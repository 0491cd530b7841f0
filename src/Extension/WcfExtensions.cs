/*
 * Runs work against a WCF client and then closes it gracefully; if work or Close throws, the
 * client is aborted instead and the same exception is rethrown to the caller.
 */
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System;

namespace GarroVik.Extension
{
    public static class WcfExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Using<T>(this T client, Action<T> work)  where T : ICommunicationObject
        {
            try
            {
                work(client);
                client.Close();
            }
            catch (CommunicationException)
            {
                client.Abort();
                // A throw without an operand keeps the original stack trace.
                throw;
            }
            catch (TimeoutException)
            {
                client.Abort();
                throw;
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }
        }
    }
}

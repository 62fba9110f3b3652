// Stand-in for the phone's mail client: says which account it syncs.
using System;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public static class MessagingApplication
    {
        public static void Synchronize(string account)
        {
            Console.WriteLine("Mail client: synchronizing account " + account);
        }
    }
}

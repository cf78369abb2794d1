/*
 * Runs the command named by the first argument, exiting 0, or printing the error to standard error
 * and exiting 1.
 */
namespace ePrint
{
    using System;
    using System.Threading.Tasks;

    internal class Program
    {
        private static async Task<int> Main(string[] args)
        {
            try
            {
                switch (args[0])
                {
                    case "key":
                        // Stores the key encrypted for the current user; without Save it would not
                        // persist past this run.
                        Properties.Settings.Default.apiKey = SecureData.EncryptString(args[1]);
                        Properties.Settings.Default.Save();
                        break;
                    case "printer": Console.WriteLine(await new ClientApi().Post_Printer(args[1])); break;
                    case "file": Console.WriteLine(await new ClientApi().Get_file(args[1])); break;
                    case "message": Console.WriteLine(await new ClientApi().Get_Message()); break;
                    default: throw new ArgumentException(args[0]);
                }
                return 0;
            }
            catch (Exception e)
            {
                // A missing argument also ends here, as an index error.
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}

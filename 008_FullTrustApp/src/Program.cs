using System;
using RalbeTia;

class Program
{
    static int Main(string[] args)
    {
        IPSALogger logger = new WELRATIXLogger("FullTrustApp");
        logger.SetLogLevel("error");
        logger.EnableLogs(true);
        // The launcher hands over "iccs <folder>": the action is the first argument and the source
        // folder the second.
        if(args.Length > 0)
        {
            if(args[0].Equals("iccs"))
            {
                // With "iccs" but no folder argument, execution falls through to the generic error
                // and exit code 1.
                if(args.Length > 1)
                {
                    try
                    {
                        FullTrustApp.Utils.CopyIccFilesToSystem(args[1], logger);
                        // Exit code 0 is returned even when individual files were skipped or
                        // failed, because those are only logged.
                        return 0;
                    }
                    catch(Exception ex)
                    {
                        logger.E("Exception copying iccs from local to system: " + ex.Message);
                        return 1;
                    }
                }
            }
            else
            {
                logger.E("Number of arguments invalid");
                return 1;
            }
        }
        else
        {
            logger.E("No arguments recived");
            return 1;
        }

        logger.E("Unknown error");
        return 1;
    }
}

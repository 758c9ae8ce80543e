/*
 * Runs the ICC copy when the third argument is exactly "iccs" and a fourth argument names the
 * source folder, returning 0 on success and 1 otherwise.
 */
using System;
using RalbeTia;

class Program
{
    static int Main(string[] args)
    {
        IPSALogger logger = new WELRATIXLogger("FullTrustApp");
        logger.SetLogLevel("error");
        logger.EnableLogs(true);
        if(args.Length > 2)
        {
            if(args[2].Equals("iccs"))
            {
                if(args.Length > 3)
                {
                    try
                    {
                        FullTrustApp.Utils.CopyIccFilesToSystem(args[3], logger);
                        // This still returns 0 when single files failed, because the copy only
                        // logs those errors.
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

        // This is reached when "iccs" is given without a source folder.
        logger.E("Unknown error");
        return 1;
    }
}

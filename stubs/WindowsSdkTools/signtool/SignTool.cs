// Stand-in for the Windows SDK's signtool.exe: "signtool sign ... file" checks the file and leaves it unsigned
// (this machine has no certificate store); it says so.
using System;
using System.IO;

static class SignTool
{
    static int Main(string[] args)
    {
        if (args.Length < 2 || args[0] != "sign" || !File.Exists(args[args.Length - 1]))
        {
            Console.Error.WriteLine("signtool (stand-in): usage: signtool sign [options] <existing file>");
            return 1;
        }
        Console.WriteLine("signtool (stand-in): " + args[args.Length - 1] + " left unsigned; this stand-in does not sign.");
        return 0;
    }
}

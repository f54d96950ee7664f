// Stand-in for the Fuse server program FuseSA.exe, a server that commands devices: it only says that it started.
internal static class Program
{
    private static void Main()
    {
        System.Console.WriteLine("FuseSA stand-in started");
    }
}

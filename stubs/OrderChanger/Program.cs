// Stand-in for the package's order-changer tool, which the installer copies beside the
// indicators and starts with "/installer:<x>,<y>" (the centre of its window). It prints the
// arguments it got, leaves the same line in "<its own file>.txt" beside itself, and exits 0.
using System;
using System.IO;

static class OrderChanger
{
    static int Main(string[] args)
    {
        var line = "order-changer: " + string.Join(" ", args);
        Console.WriteLine(line);
        File.WriteAllText(typeof(OrderChanger).Assembly.Location + ".txt", line);
        return 0;
    }
}

// Stands in for Dynamics CRM's part in running a plug-in step (a host program that can't be had): builds the Target from the
// command line, runs the plug-in through CrmStandIn.PluginPipeline on the data file's store, prints the outcome, saves the store.
using System;
using System.Linq;
using CrmStandIn;
using Microsoft.Xrm.Sdk;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 4)
        {
            Console.Error.WriteLine("usage: PluginRunner.exe <data file> <plug-in type> <message> <entity> [id=<guid>] [attribute=value ...]");
            return 2;
        }
        var store = new InMemoryOrganizationService(args[0]);
        var type = Type.GetType(args[1]) ?? Type.GetType(args[1] + ", Zaltetia.CRM.PlugIns", true);
        var target = new Entity(args[3]);
        foreach (var pair in args.Skip(4))
        {
            int i = pair.IndexOf('=');
            if (pair.Substring(0, i) == "id") target.Id = Guid.Parse(pair.Substring(i + 1));
            else target[pair.Substring(0, i)] = Value.Parse(pair.Substring(i + 1));
        }
        try
        {
            PluginPipeline.Run((IPlugin)Activator.CreateInstance(type), store, args[2], target);
        }
        catch (InvalidPluginExecutionException e)
        {
            Console.WriteLine("InvalidPluginExecutionException: " + e.Message);
            return 1;
        }
        Console.WriteLine($"{args[2]} {target.LogicalName} {target.Id} done; Target:");
        foreach (var a in target.Attributes.OrderBy(a => a.Key)) Console.WriteLine($"  {a.Key} = {Value.Format(a.Value)}");
        store.Save(args[0]);
        return 0;
    }
}

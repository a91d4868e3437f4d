/*
 * Writes a SQL script for two Sales tables of one database to script.sql through SMO, with
 * dependency discovery on and a callback that sorts the objects it finds by whether they were
 * requested.
 */
using System;
using Microsoft.SqlServer.Management.Smo;

namespace FilterCallback
{
    class Program
    {
        static void Main(string[] args)
        {
            Server srv;
            Scripter scripter;

            srv = new Server("sqlhost.example");

            UrnCollection urns = new UrnCollection();

            // Customer
            urns.Add("Server[@Name='sqlhost.example']/\r\n                Database[@Name='AdventureWorks']/Table[@Name='Customer'" +
                " and @Schema='Sales']");
            // Territory
            urns.Add("Server[@Name='sqlhost.example']/\r\n                Database[@Name='AdventureWorks']/Table[@Name='SalesTerritory'" +
                " and @Schema='Sales']");

            scripter = new Scripter(srv);
            scripter.Options.ToFileOnly = true;
            scripter.Options.FileName = "script.sql";
            scripter.Options.WithDependencies = true;
            // Returns false for the two requested table URNs and true for every other object
            // reached through dependencies.
            scripter.FilterCallbackFunction = urn =>
            {
                if(urns.Contains(urn))
                    return false;
                else
                    return true;
            };
            // Uses the options and callback set above, so they must be assigned before this call.
            scripter.Script(urns);
        }
    }
}

using System;
using System.Collections.Generic;
using PrivaNex;

// Checks each command-line argument and prints its kind, or "invalid" when idValid returns 0.
foreach (String id in args)
    {
    int idBits = IDChecker.idValid(id);
    List<String> kinds = new List<String>();
    if ((idBits & IDChecker.GetActivation()) != 0) kinds.Add("activation");
    if ((idBits & IDChecker.GetEntitlement()) != 0) kinds.Add("entitlement");
    if ((idBits & IDChecker.GetCommercial()) != 0) kinds.Add("commercial");
    if ((idBits & IDChecker.GetFree()) != 0) kinds.Add("free");
    Console.WriteLine(id + ": " + (idBits == 0 ? "invalid" : String.Join(", ", kinds)));
    }

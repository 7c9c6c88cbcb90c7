/*
 * Returns each value that occurs more than once in the list, listed once by default equality; for
 * example [1,2,2,3,3,3] gives [2,3].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ListExtension
{
    public static List<TypeInList> FindDuplicates<TypeInList>(this List<TypeInList> list)
    {
        var entriesWithQuantity = list.GroupBy(entry => entry);
        var listOfDuplicates = entriesWithQuantity.Where(group => (group.Count() > 1));
        return (listOfDuplicates.Select(duplicateEntry => duplicateEntry.Key).ToList());
    }
}

/*
 * Classifies an MDX identifier: "Measures" or "[Measures]", in any letter case, gives Hierarchy,
 * and any other identifier gives Member.
 */
using System;

// Offers identification of MDX terms to determine the resulting data type.
public class CubeInfo
{
    public virtual MDXDataType DetermineType(string id) 
    {
        if ( !id.Equals("Measures", StringComparison.InvariantCultureIgnoreCase) && 
            !id.Equals("[Measures]", StringComparison.InvariantCultureIgnoreCase))
            return MDXDataType.Member;
        else
            return MDXDataType.Hierarchy;
    }
}

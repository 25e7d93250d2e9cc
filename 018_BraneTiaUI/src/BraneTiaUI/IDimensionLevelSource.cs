/*
 * What the OLAP data source wizard step asks its host for: the captions and unique names of the
 * levels of a dimension.
 */
namespace BraneTiaUI
{
    public interface IDimensionLevelSource
    {
        void GetLevels(string dimensionUniqueName, ref string[] captions, ref string[] uniqueNames);
    }
}

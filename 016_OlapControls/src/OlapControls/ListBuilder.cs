using System.Collections.Generic;
using System.Data;
using Microsoft.AnalysisServices.AdomdClient;
using System.Windows.Forms;

namespace OlapControls
{
	public class ListBuilder : MdSchemaBuilder
	{
		/// <summary>
		/// Get a list of levels for a given MdHierachy object.
		/// </summary>
		/// <param name="hierachy"></param>
		/// <returns></returns>
        public MdObjectList<MdLevel> GetLevelList(MdHierarchy hierachy)
        {
            MdObjectList<MdLevel> myLevelList = new MdObjectList<MdLevel>();

            AdomdRestrictionCollection adomdRestrictionCollection = new AdomdRestrictionCollection();
            adomdRestrictionCollection.Add("CUBE_NAME", hierachy.CubeName);
            adomdRestrictionCollection.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
            adomdRestrictionCollection.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);
            if (mServerVersion >= eServerVersion.AS2005)
            {
                adomdRestrictionCollection.Add("LEVEL_VISIBILITY", 3);
            }
            foreach (DataRow row in this.GetSchemaDataTable(AdomdSchemaGuid.Levels, adomdRestrictionCollection).Rows)
            {
                MdLevel level = new MdLevel(row);
                // For SQL 2000 all levels are always visible, as visibility information is missing.
                if (level.IsVisible || ShowHiddenObjects)
                {
                    myLevelList.Add(level);
                }
            }
            return myLevelList;
        }

		/// <summary>
		/// Get a List of MdDimension objects.
		/// </summary>
		/// <param name="cubeName">Name of cube we are looking for.</param>
		/// <returns>List of MdDimension objects.</returns>
		public MdObjectList<MdDimension> GetDimensionsList(string cubeName)
		{
            MdObjectList<MdDimension> myDimensionList = new MdObjectList<MdDimension>();

			AdomdRestrictionCollection adomdRestrictionCollection = new AdomdRestrictionCollection();
			adomdRestrictionCollection.Add("CUBE_NAME", cubeName);
            if (mServerVersion >= eServerVersion.AS2005)
            {
                adomdRestrictionCollection.Add("DIMENSION_VISIBILITY", 3);
            }
			DataView dataView = new DataView(this.GetSchemaDataTable(AdomdSchemaGuid.Dimensions, adomdRestrictionCollection));
			dataView.Sort = "DIMENSION_CAPTION";
			foreach (DataRow row in dataView.ToTable().Rows)
			{    
				MdDimension dimension = new MdDimension(row);
                dimension.setIsBinDimension(IsBinDimension(dimension));
				// For SQL 2000 all dimensions are always visible, as visibility information is missing.
				if (dimension.IsVisible || ShowHiddenObjects)
				{
					myDimensionList.Add(dimension);
				}
			}
			return myDimensionList;
		}

		/// <summary>
		/// Get a List of MdHierarchy objects.
		/// </summary>
		/// <param name="dimension">Dimension we are interested in.</param>
		/// <returns>List of MdHierarchy objects.</returns>
        public MdObjectList<MdHierarchy> GetHierarchiesList(MdDimension dimension)
		{
            MdObjectList<MdHierarchy> myHierarchyList = new MdObjectList<MdHierarchy>();

			AdomdRestrictionCollection adomdRestrictionCollection = new AdomdRestrictionCollection();
            adomdRestrictionCollection.Add("CUBE_NAME", dimension.CubeName);
            adomdRestrictionCollection.Add("DIMENSION_UNIQUE_NAME", dimension.UniqueName);
            if (mServerVersion >= eServerVersion.AS2005)
            {
                adomdRestrictionCollection.Add("HIERARCHY_VISIBILITY", 3);
            }

			DataView dataView = new DataView(this.GetSchemaDataTable(AdomdSchemaGuid.Hierarchies, adomdRestrictionCollection));
            if (mServerVersion >= eServerVersion.AS2005)
            {
                dataView.Sort = "HIERARCHY_DISPLAY_FOLDER, HIERARCHY_CAPTION";
            }
            else
            {
                dataView.Sort = "HIERARCHY_CAPTION";
            }

			foreach (DataRow row in dataView.ToTable().Rows)
			{
				MdHierarchy hierarchy = new MdHierarchy(row);
                hierarchy.setIsBinDimension(IsBinDimension(hierarchy));
			
				// For SQL 2000 all hierarchies are always visible, as visibility information is missing.
				if (hierarchy.IsVisible || ShowHiddenObjects)
				{
					myHierarchyList.Add(hierarchy);
				}
			}
			return myHierarchyList;
		}

		/// <summary>
		/// Get a List of MdLevel objects.
		/// </summary>
		/// <param name="hierachy">Hierarchy we are interested in.</param>
		/// <returns>List of MdLevel objects.</returns>
		public MdObjectList<MdLevel> GetLevelsList(MdHierarchy hierachy)
		{
            MdObjectList<MdLevel> myLevelList = new MdObjectList<MdLevel>();
			AdomdRestrictionCollection adomdRestrictionCollection = new AdomdRestrictionCollection();
			adomdRestrictionCollection.Add("CUBE_NAME", hierachy.CubeName);
			adomdRestrictionCollection.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
			adomdRestrictionCollection.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);
			if (mServerVersion >= eServerVersion.AS2005)
			{
				adomdRestrictionCollection.Add("LEVEL_VISIBILITY", 3);
			}
			foreach(DataRow row in GetSchemaDataTable(AdomdSchemaGuid.Levels, adomdRestrictionCollection).Rows)
			{
				MdLevel level = new MdLevel(row);
                // For SQL 2000 all levels are always visible, as visibility information is missing.
				if (level.IsVisible || ShowHiddenObjects)
				{
					myLevelList.Add(level);
				}
			}
			return myLevelList;
		}

        /// <summary>
		/// Get a list of MdMeasures
		/// </summary>
		/// <param name="cubeName">Cube name we are interested in.</param>
		/// <returns>List of MdMeasure objects.</returns>
        public MdObjectList<MdMeasure> GetMeasuresList(string cubeName)
		{
            MdObjectList<MdMeasure> myMeasureList = new MdObjectList<MdMeasure>();

			AdomdRestrictionCollection adomdRestrictionCollection = new AdomdRestrictionCollection();
			adomdRestrictionCollection.Add("CUBE_NAME", cubeName);
            if (mServerVersion >= eServerVersion.AS2005)
            {
                adomdRestrictionCollection.Add("MEASURE_VISIBILITY", 3);
            }
			DataTable cubeMeasures = this.GetSchemaDataTable(AdomdSchemaGuid.Measures, adomdRestrictionCollection);
			DataView dataView = new DataView(cubeMeasures);
            if (mServerVersion >= eServerVersion.AS2005)
            {
                dataView.Sort = "MEASUREGROUP_NAME, MEASURE_CAPTION";
            }
            else
            {
                dataView.Sort = "MEASURE_CAPTION";
            }
			
			foreach (DataRow row in dataView.ToTable().Rows)
			{
				MdMeasure measure = new MdMeasure(row);
				// For SQL 2000 all measures are always visible, as visibility information is missing.
				if (measure.IsVisible || ShowHiddenObjects)
				{
					myMeasureList.Add(measure);
				}
			}

			return myMeasureList;
		}

        /// <summary>
        /// Get the default member from a MdDimension object.
        /// </summary>
        /// <param name="cubeName">Name of cube we are looking for.</param>
        /// <param name="dimensionUniqueName">Dimension.</param>
        /// <returns>Hierarchy default member</returns>
		public string GetDefaultMember(string cubeName, string dimensionUniqueName)
		{
            MdObjectList<MdHierarchy> myHierarchyList = new MdObjectList<MdHierarchy>();

            AdomdRestrictionCollection adomdRestrictionCollection = new AdomdRestrictionCollection();
            adomdRestrictionCollection.Add("CUBE_NAME", cubeName);
            adomdRestrictionCollection.Add("DIMENSION_UNIQUE_NAME", dimensionUniqueName);
            if (mServerVersion >= eServerVersion.AS2005)
            {
                adomdRestrictionCollection.Add("HIERARCHY_VISIBILITY", 3);
            }

            DataTable cubeHierarchies = this.GetSchemaDataTable(AdomdSchemaGuid.Hierarchies, adomdRestrictionCollection);
            DataView dataView = new DataView(cubeHierarchies);
            if (mServerVersion >= eServerVersion.AS2005)
            {
                dataView.Sort = "HIERARCHY_DISPLAY_FOLDER, HIERARCHY_CAPTION";
            }
            else
            {
                dataView.Sort = "HIERARCHY_CAPTION";
            }

			if (dataView.ToTable().Rows.Count >= 1)
			{
				MdHierarchy hierarchy = new MdHierarchy(dataView.ToTable().Rows[0]);
				return hierarchy.DefaultMember;
			}
            else
            {
                return null;
            }
		}
        private MdMeasure GetDefaultMeasure(string cubeName)
        {
            ListBuilder myListBuilder = new ListBuilder();
            myListBuilder.Connection = this.Connection;

            // Get the name of the "Measures" dimension's default member.
            string strDefaultMember = myListBuilder.GetDefaultMember(cubeName, "[Measures]");

            // Now get a list of all the measures.
            MdObjectList<MdMeasure> myMeasureList = myListBuilder.GetMeasuresList(cubeName);

            // Search through the list until we find the measure that is the same as the
            // "Measures" dimension default member. 
            MdMeasure defaultMeasure = null;
            foreach (MdMeasure measure in myMeasureList)
            {
                if (measure.UniqueName == strDefaultMember)
                {
                    defaultMeasure = measure;
                    break;
                }
            }

            return defaultMeasure;
        }
	}
}

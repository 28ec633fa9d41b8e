using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Dravora
{
    public class eWalls
    {
        public string Family_Name { get; set; }
        public List<eWallType> Types { get; set; }
        public List<Wall> AllInstances { get; set; } // Will hold all wall instances from all types in actual revit document

        public eWalls(Document RevitDocument, string FamilyName)
        {
            /// Set current "Walls" category's family name
            Family_Name = FamilyName;

            /// Find all wall types of Walls category with FamilyName == Family_Name, sorted by Type_Name
            FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
            Types = collector.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Walls)).WhereElementIsElementType().OfClass(typeof(WallType)).Cast<WallType>()
                .Where(x => x.FamilyName == Family_Name).OrderBy(o => o.Name).Select(type => new eWallType(RevitDocument, type)).ToList();

            // Instances of all types
            AllInstances = Types.SelectMany(type => type.InstancesOfType).ToList();
        }

        public class eWallType : eLayeredType
        {
            // Wall
            public WallType Type { get; set; }
            public List<Wall> InstancesOfType { get; set; }
            public eWallType(Document RevitDocument, WallType Revit_Wall_Type)
            {
                Type = Revit_Wall_Type;
                InstancesOfType = GetTypeAndInstances<Wall, WallType>(RevitDocument, Revit_Wall_Type, "Walls");
            }
        }
    }
}

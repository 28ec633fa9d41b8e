using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Dravora
{
    public class eCeilings
    {
        public string Family_Name { get; set; }
        public List<eCeilingType> Types { get; set; }
        public List<Ceiling> AllInstances { get; set; } // Will hold all ceiling instances from all types in actual revit document

        public eCeilings(Document RevitDocument, string FamilyName)
        {
            /// Set current "Ceilings" category's family name
            Family_Name = FamilyName;

            /// Find all ceiling types of Ceilings category with FamilyName == Family_Name, sorted by Type_Name
            FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
            Types = collector.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Ceilings)).WhereElementIsElementType().OfClass(typeof(CeilingType)).Cast<CeilingType>()
                .Where(x => x.FamilyName == Family_Name).OrderBy(o => o.Name).Select(type => new eCeilingType(RevitDocument, type)).ToList();

            // Instances of all types
            AllInstances = Types.SelectMany(type => type.InstancesOfType).ToList();
        }

        public class eCeilingType : eLayeredType
        {
            // Ceiling
            public CeilingType Type { get; set; }
            public List<Ceiling> InstancesOfType { get; set; }
            public eCeilingType(Document RevitDocument, CeilingType Revit_Ceiling_Type)
            {
                Type = Revit_Ceiling_Type;
                InstancesOfType = GetTypeAndInstances<Ceiling, CeilingType>(RevitDocument, Revit_Ceiling_Type, "Ceilings");
            }
        }
    }
}

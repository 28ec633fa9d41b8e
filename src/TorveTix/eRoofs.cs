using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace Dravora
{
    public class eRoofs
    {
        public string Family_Name { get; set; }
        public List<eRoofType> Types { get; set; }
        public List<RoofBase> AllInstances { get; set; } // Will hold all roof instances from all types in actual revit document

        private List<RoofType> _roofTypes = new List<RoofType>();
        public eRoofs(Document RevitDocument, string FamilyName)
        {
            // Create empty list to store roof types
            Types = new List<eRoofType>();

            // Create empty list to store all instances of all roofs
            AllInstances = new List<RoofBase>();

            /// Set current "Roofs" category's family name
            Family_Name = FamilyName;

            /// Find all instances of Roof Category, that have type with FamilyName == Family_Name and are element types and sorts them by Type_Name
            FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
            ElementCategoryFilter roofCategoryFilter = new ElementCategoryFilter(BuiltInCategory.OST_Roofs);
            _roofTypes = collector.WherePasses(roofCategoryFilter).WhereElementIsElementType().OfClass(typeof(RoofType)).Cast<RoofType>().Where(x => x.FamilyName == Family_Name).OrderBy(o => o.Name).ToList();

            // Start loop for every roof type in FilteredElementCollector
            foreach (RoofType type in _roofTypes)
            {
                // Create new eRoof type
                eRoofType New_eRoofType = new eRoofType(RevitDocument, type);
                // Add eRoofType into list Types
                Types.Add(New_eRoofType);
                // Add instances of type into list AllInstances
                AllInstances.AddRange(New_eRoofType.InstancesOfType);
            }
        }

        public class eRoofType : eLayeredType
        {
            // Roof
            public RoofType Type { get; set; }
            public List<RoofBase> InstancesOfType { get; set; }
            public eRoofType(Document RevitDocument, RoofType Revit_Roof_Type)
            {
                // Create list for instances of type
                InstancesOfType = new List<RoofBase>();

                // Assign type to eRoofType
                Type = Revit_Roof_Type;
                // Get Family name from Type
                Family_Name = Revit_Roof_Type.FamilyName;
                // Get Type Name from type
                Type_Name = Revit_Roof_Type.Name;

                // Get Compound structure layers
                MaterialLayers = Type.GetCompoundStructure();
                // Get list of materials in layers and thickances
                GetLayers(RevitDocument);

                /// Get GroupName
                GroupName = "Roofs";

                // Get TypeId
                id = Type.Id;

                /// Determine number of instances of this type
                FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
                ICollection<Element> collection = collector.OfClass(typeof(RoofBase)).ToElements();

                // Iterate over the collection and collect instances of this type
                foreach (Element element in collection)
                {
                    RoofBase eltype = element as RoofBase;
                    ElementId eltypeId = element.GetTypeId();
                    RoofType eltypeType = RevitDocument.GetElement(eltypeId) as RoofType;
                    if (eltypeType != null && eltypeType.FamilyName == Family_Name && eltypeType.Name == Type.Name && eltype != null)
                    {
                        InstancesOfType.Add(eltype);
                    }
                }

                NumberOfInstances = InstancesOfType.Count;
            }
        }
    }
}

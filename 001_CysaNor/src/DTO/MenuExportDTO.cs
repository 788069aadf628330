/*
 * Packages one menu with the definitions attached to it (dynamic object projects, query, editor
 * scaffold and relation, report, action and layout group) so the whole bundle can be written to
 * UTF-8 XML and read back. GetAllExportables flattens whichever parts are present into one
 * IExportable sequence. Deserialize rebuilds the object graph from XML and then points each child
 * back at its parent Menu, LayoutGroup or Layout instance from the same document. Serialize and
 * Deserialize are static and handle one whole bundle per call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using CysaNor.Util;

namespace CysaNor.DTO
{
    [System.Serializable]
    public class MenuExportDTO
    {
        public MenuTypeEnum MenuType { get; set; }
        public CysaNor.Entity.Core.Menu Menu { get; set; }
        public List<CysaNor.Entity.Core.DynamicObjectXMLProject> DynamicObjectXMLProjectList { get; set; }
        public CysaNor.Entity.Core.Query Query { get; set; }
        public CysaNor.Entity.Core.EditorRelation EditorRelation { get; set; }
        public CysaNor.Entity.Core.EditorScaffold EditorScaffold { get; set; }
        public CysaNor.Entity.Core.Report Report { get; set; }
        public CysaNor.Entity.Core.Action Action { get; set; }
        public LayoutGroup LayoutGroup { get; set; }
        public List<SQLObjectText> SQLObjectTextList { get; set; }
        public int IdProject { get; set; }

        public MenuExportDTO()
        {
            // Only this list starts non-null. DynamicObjectXMLProjectList and the single parts
            // stay null until set, which is why GetAllExportables and Deserialize test each one
            // before use.
            SQLObjectTextList = new List<SQLObjectText>();
        }

        /// <summary>
        /// The result has a fixed order: Menu, the dynamic object projects, Query, EditorScaffold,
        /// Report, EditorRelation, Action, then the layout group, its procedures, its layouts and
        /// each layout's items. MenuType, IdProject and SQLObjectTextList are never included. Parts
        /// that are absent are skipped, so an empty bundle yields an empty list.
        /// </summary>
        public IEnumerable<IExportable> GetAllExportables()
        {
            List<IExportable> exportableList = new List<IExportable>();
            if (Menu != null)
            {
                exportableList.Add(Menu);
            }

            if (DynamicObjectXMLProjectList != null)
            {
                exportableList.AddRange(DynamicObjectXMLProjectList.Cast<IExportable>());
            }

            if (Query != null)
            {
                exportableList.Add(Query);
            }

            if (EditorScaffold != null)
            {
                exportableList.Add(EditorScaffold);
            }

            if (Report != null)
            {
                exportableList.Add(Report);
            }

            if (EditorRelation != null)
            {
                exportableList.Add(EditorRelation);
            }

            if (Action != null)
            {
                exportableList.Add(Action);
            }

            if (LayoutGroup != null)
            {
                exportableList.Add(LayoutGroup);
                // Once LayoutGroup is present, its LayoutGroupProcedureList and LayoutList must be
                // non-null, because Cast throws ArgumentNullException on a null source. The same
                // holds for each layout's LayoutItemList.
                exportableList.AddRange(LayoutGroup.LayoutGroupProcedureList.Cast<IExportable>());
                exportableList.AddRange(LayoutGroup.LayoutList.Cast<IExportable>());
                foreach (Layout layout in LayoutGroup.LayoutList)
                {
                    exportableList.AddRange(layout.LayoutItemList.Cast<IExportable>());
                }
            }

            return exportableList;
        }

        public static string Serialize(MenuExportDTO pDTO)
        {
            return SerializeUtil.Serialize(pDTO, System.Text.Encoding.UTF8);
        }

        public static MenuExportDTO Deserialize(string pXML)
        {
            // All back-reference wiring below is guarded by dto.Menu. When the XML holds no Menu,
            // nothing is linked, not even the layouts to their LayoutGroup or the items to their
            // Layout.
            MenuExportDTO dto = (MenuExportDTO)SerializeUtil.DeserializeFromXML(typeof(MenuExportDTO), pXML);
            if (dto.Menu != null)
            {
                if (dto.DynamicObjectXMLProjectList != null)
                {
                    foreach (var item in dto.DynamicObjectXMLProjectList)
                    {
                        item.Menu = dto.Menu;
                    }
                }

                if (dto.Query != null)
                {
                    dto.Query.Menu = dto.Menu;
                }

                if (dto.EditorScaffold != null)
                {
                    dto.EditorScaffold.Menu = dto.Menu;
                }

                if (dto.Report != null)
                {
                    dto.Report.Menu = dto.Menu;
                }

                if (dto.EditorRelation != null)
                {
                    dto.EditorRelation.Menu = dto.Menu;
                }

                if (dto.Action != null)
                {
                    dto.Action.Menu = dto.Menu;
                }

                if (dto.LayoutGroup != null)
                {
                    dto.LayoutGroup.Menu = dto.Menu;
                    // Links are set at every level of the tree: each layout points at the group
                    // and each item at its layout. A walk upward from any item therefore reaches
                    // this same Menu instance.
                    foreach (Layout layout in dto.LayoutGroup.LayoutList)
                    {
                        layout.LayoutGroup = dto.LayoutGroup;
                        foreach (LayoutItem item in layout.LayoutItemList)
                        {
                            item.Layout = layout;
                        }
                    }

                    foreach (LayoutGroupProcedure item in dto.LayoutGroup.LayoutGroupProcedureList)
                    {
                        item.LayoutGroup = dto.LayoutGroup;
                    }
                }               
            }

            return dto;
        }
    }
}

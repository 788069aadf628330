using System.Data;
using System.Linq;
using CysaNor.DTO;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using Xunit;

namespace CysaNor.Tests.Core
{
    /// <summary>
    /// A menu with its query, report, action, editor, relation and layouts written to XML,
    /// read back with the parents re-linked, and listed for import.
    /// </summary>
    public class MenuExportTests
    {
        [Fact]
        public void MenuExportsToXmlAndImportsWithParentsRelinked()
        {
            Menu lMenu = new Menu(10) { DeMenu = "Clientes", MenuParent = new Menu(1) { DeMenu = "Cadastros" } };
            BindList lQueryBindList = new BindList();
            Bind lBind = new Bind("NM_CUSTOMER", "Ana", DbType.String) { IdBind = 7, NmControl = "txtNmCustomer", DeCaption = "Nome" };
            lBind.ValidatorList.Add(new Validator
            {
                IdValidatorType = IdValidatorType.VALIDATE_REQUIRED_PROPERTY,
                Bind = lBind,
                Message = new Message(5) { DeMessage = "<@DeComplement@> é obrigatório" },
                IsActive = true
            });
            lQueryBindList.Add(lBind);

            LayoutGroup lLayoutGroup = new LayoutGroup
            {
                IdLayoutGroup = 40,
                NmLayoutGroup = "Retorno",
                LayoutList = new LayoutList(),
                LayoutGroupProcedureList = new LayoutGroupProcedureList()
            };
            Layout lLayout = new Layout { IdLayout = 41, LayoutGroup = lLayoutGroup, LayoutItemList = new LayoutItemList() };
            lLayout.LayoutItemList.Add(new LayoutItem { IdLayoutItem = 42, NmParameter = "P_NAME", NuStartPosition = 1, NuFinishPosition = 30, Layout = lLayout });
            lLayoutGroup.LayoutList.Add(lLayout);
            lLayoutGroup.LayoutGroupProcedureList.Add(new LayoutGroupProcedure { IdLayoutGroupProcedure = 43, LayoutGroup = lLayoutGroup });

            MenuExportDTO lExport = new MenuExportDTO
            {
                MenuType = MenuTypeEnum.Report,
                Menu = lMenu,
                Query = new Query { IdQuery = 20, NmQuery = "Clientes", Menu = lMenu, BindList = lQueryBindList },
                Report = new Report { IdReport = 21, NmReport = "Vendas", Menu = lMenu },
                Action = new Action { IdAction = 22, NmAction = "Ligar", Menu = lMenu },
                EditorScaffold = new EditorScaffold { IdEditorScaffold = 23, NmObject = "CUSTOMER", Menu = lMenu },
                EditorRelation = new EditorRelation { IdEditorRelation = 24, NmJoinTable = "CUSTOMER_GROUP", Menu = lMenu },
                LayoutGroup = lLayoutGroup,
                IdProject = 3
            };
            lLayoutGroup.Menu = lMenu;

            string lXml = MenuExportDTO.Serialize(lExport);
            MenuExportDTO lImport = MenuExportDTO.Deserialize(lXml);

            Assert.Equal(1, lImport.Menu.IdMenuParent);
            Assert.Same(lImport.Menu, lImport.Query.Menu);
            Assert.Same(lImport.Menu, lImport.Action.Menu);
            Assert.Same(lImport.Menu, lImport.LayoutGroup.Menu);
            Layout lImportedLayout = lImport.LayoutGroup.LayoutList[0];
            Assert.Same(lImport.LayoutGroup, lImportedLayout.LayoutGroup);
            Assert.Same(lImportedLayout, lImportedLayout.LayoutItemList[0].Layout);
            Assert.Equal(30, lImportedLayout.LayoutItemList[0].getNuLenght());
            Assert.Same(lImport.LayoutGroup, lImport.LayoutGroup.LayoutGroupProcedureList[0].LayoutGroup);
            Validator lValidator = lImport.Query.BindList.GetBindByIdBind(7).ValidatorList[0];
            Assert.Equal(IdValidatorType.VALIDATE_REQUIRED_PROPERTY, lValidator.IdValidatorType);
            Assert.Equal("<@DeComplement@> é obrigatório", lValidator.Message.DeMessageToDisplay);

            Assert.Equal(new[] { 10, 20, 23, 21, 24, 22, 40, 43, 41, 42 }, lImport.GetAllExportables().Select(pItem => pItem.Id).ToArray());

            MenuImportSqlOperationsDTO lOperations = new MenuImportSqlOperationsDTO { ObjectsToInsertsList = lImport.GetAllExportables().Take(2).ToList() };
            lOperations.Append(new MenuImportSqlOperationsDTO { ObjectsToUpdatesList = lImport.GetAllExportables().Skip(2).ToList() });
            Assert.Equal(2, lOperations.ObjectsToInsertsList.Count());
            Assert.Equal(8, lOperations.ObjectsToUpdatesList.Count());
        }
    }
}

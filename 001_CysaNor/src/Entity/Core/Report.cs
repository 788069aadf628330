using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Each field has three forms: the property name, the column name, and a path prefixed with
    /// Report. for queries that use that alias.
    /// </summary>
    [Serializable]
    public class ReportConstant
    {
        public const string DeSummaryInfo = "DeSummaryInfo";
        public const string DE_SUMMARY_INFO = "DE_SUMMARY_INFO";
        public const string ReportDeSummaryInfo = "Report.DeSummaryInfo";

        /// <summary>
        /// Here and for Menu below, the constant name differs from its value (IdContext, IdMenu).
        /// The value is what reaches the query, not the member name.
        /// </summary>
        public const string Context = "IdContext";
        public const string ID_CONTEXT = "ID_CONTEXT";
        public const string ReportContext = "Report.IdContext";

        public const string Menu = "IdMenu";
        public const string ID_MENU = "ID_MENU";
        public const string ReportMenu = "Report.IdMenu";

        public const string IdReport = "IdReport";
        public const string ID_REPORT = "ID_REPORT";
        public const string REPORT = "REPORT";
        public const string ReportIdReport = "Report.IdReport";

        public const string NmProcedure = "NmProcedure";
        public const string NM_PROCEDURE = "NM_PROCEDURE";
        public const string ReportNmProcedure = "Report.NmProcedure";

        public const string NmReport = "NmReport";
        public const string NM_REPORT = "NM_REPORT";
        public const string ReportNmReport = "Report.NmReport";

        public const string MUST_FILTER_BY_ID_PROJECT = "MUST_FILTER_BY_ID_PROJECT";
        public const string MustFilterByIdProject = "MustFilterByIdProject";
    }

    /// <summary>
    /// Mapped entity. Queries pass the ReportConstant names as plain strings, so they must stay in
    /// step with these property names; a rename is not caught at compile time.
    /// </summary>
    [Serializable]
    public class Report : EntityBase, IExportable
    {
        /// <summary>
        /// Parameterless constructor used by NHibernate to build instances from rows.
        /// </summary>
        public Report() { }

        /// <summary>
        /// Resumo de informações
        /// </summary>
        public virtual string DeSummaryInfo { get; set; }

        /// <summary>
        /// Menu
        /// </summary>
        public virtual Menu Menu { get; set; }

        /// <summary>
        /// Identificador 
        /// </summary>
        public virtual int IdReport { get; set; }

        /// <summary>
        /// Nome da procedure
        /// </summary>
        public virtual string NmProcedure { get; set; }

        /// <summary>
        /// Nome do relatorio
        /// </summary>
        public virtual string NmReport { get; set; }

        /// <summary>
        /// Determina se precisa filtrar o relatorio com o Id do projeto
        /// </summary>
        public virtual bool MustFilterByIdProject { get; set; }

        /// <summary>
        /// Url do gráfico
        /// </summary>
        public virtual string URLChart { get; set; }

        /// <summary>
        /// Determina se precisa enviar o id do menu.
        /// </summary>
        public virtual bool MustSendIdMenu { get; set; }

        /// <summary>
        /// Determina se precisa filtrar o relatorio com o Id do user
        /// </summary>
        public virtual bool MustFilterByIdUser { get; set; }

        /// <summary>
        /// Determina se precisa filtrar o relatorio com o Id do user logado
        /// </summary>
        public virtual bool MustFilterByIdUserLogged { get; set; }

        /// <summary>
        /// Auto update
        /// </summary>
        public virtual string QtSecAutoUpdate { get; set; }

        /// <summary>
        /// Caminho do arquivo Xml, que implementa a BindList utilizada na tela do relatorio.
        /// </summary>
        public virtual string DeBindListXMLPath { get; set; }

        public int IdBrivalor
        {
            get;
            set;
        }

        /// <summary>
        /// Alias for IdReport with no storage of its own. Setting Id changes IdReport and the
        /// reverse, so both always agree.
        /// </summary>
        public int Id
        {
            get
            {
                return IdReport;
            }
            set
            {
                IdReport = value;
            }
        }

        /// <summary>
        /// Esta propriedade é usada para gerenciar a BindList dos relatórios. Ela pode estar em branco, caso NÃO queira implementar a BindList manualmente; Caso contrário, coloque o caminho do arquivo Xml.
        /// Porém, para evitar o padrão de nomeação da procedure, o objeto BindList.StoredProceduresName, obrigatoriamente deverá ser preenchido com o nome da procedure.
        /// </summary>
        public BindList BindList
        { get; set; }
    }
}

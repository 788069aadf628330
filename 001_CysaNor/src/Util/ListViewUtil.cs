using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

namespace CysaNor.Util {
  /// <summary>
  /// Fills a ListView from a DataTable or a List&lt;Object&gt;. After the fill, each column is
  /// sized to fit either its content or its header, whichever is wider.
  /// </summary>
  public class ListViewUtil {

    /// <summary>
    /// Monta o listView baseando-se em objetos DataTable ou List de qualquer coisa.
    /// </summary>
    /// <param name="pObj">DataTable ou List de qualquer coisa</param>
    /// <param name="pListView">ListView que sera montado</param>    
    /// <param name="pColumnNames">Colunas que serão adicionadas, se o parametro pObj não for DataTable</param>    
    public void DataBind(object pObj, ListView pListView, string[] pColumnNames) {
      // Limpa o listView...
      pListView.Items.Clear();
      pListView.Columns.Clear();

      // Verifica o tipo do objeto informado e realiza o bind da forma correta...
      if (pObj is DataTable) {
        this.BindFromDataTable((DataTable)pObj, pListView, pColumnNames);

      } else if (((List<Object>)pObj).Count > 0) {
        this.BindFromList((List<Object>)pObj, pListView, pColumnNames);

      }

      // Ajusta tamanho das colunas baseando-se no conteúdo...
      int colWidthContent = 0;
      int colWidthHeader = 0;

      foreach (ColumnHeader oColumns in pListView.Columns) {
        oColumns.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        colWidthContent = oColumns.Width;

        oColumns.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
        colWidthHeader = oColumns.Width;

        // For example, content 80 and header 120 gives a width of 120.
        oColumns.Width = (colWidthContent > colWidthHeader) ? colWidthContent : colWidthHeader;
      }
    }

    /// <summary>
    /// Monta a DataTable para bind baseando-se num DataTable
    /// </summary>
    /// <param name="pDt">DataTable que sera processado</param>
    /// <param name="pListView">ListView que sera montado</param>
    /// <param name="pColumnNames">Colunas que serão adicionadas</param>
    public void BindFromDataTable(DataTable pDt, ListView pListView, string[] pColumnNames) {
      // Usado para guardar a quantidade de colunas do pDt...
      int i = 0;
      int colCount = pDt.Columns.Count;

      // Usado para criar colunas...
      ColumnHeader oColumn;
      ColumnHeader[] oColumns = new ColumnHeader[colCount];

      // Usado para preencher as linhas...
      ListViewItem oList;

      //No caso de não informar as colunas que deseja, adiciona todas
      if (pColumnNames == null) {
        foreach (DataColumn oCol in pDt.Columns) {
          oColumn = new ColumnHeader();
          oColumn.Tag = oCol.ColumnName;
          oColumn.Text = oCol.ColumnName;
          oColumns[i] = oColumn;
          i++;
        }
        //Caso específico algumas colunas apenas deverão ser adicionadas...
      } else {
        // Header names only label the columns. Each row still takes every table column in order,
        // so the names must follow that order.
        oColumns = GetColumns(pColumnNames);
      }

      // Adiciona as colunas montadas em uma lista...
      pListView.Columns.AddRange(oColumns);

      // Preenche o listView com os dados do pDt...
      {
        // The array is reused for every row. Each row writes all colCount slots, so no stale
        // values remain.
        string[] rowValue = new string[colCount];
        foreach (DataRow dr in pDt.Rows) {

          i = 0;
          foreach (object item in dr.ItemArray) {
            // Convert.ToString turns DBNull into an empty string.
            rowValue[i] = Convert.ToString(item);
            i++;
          }

          oList = new ListViewItem(rowValue, -1);
          // The DataRow is kept so a selected item can lead back to its source row.
          oList.Tag = dr;
          pListView.Items.Add(oList);
        }
      }
    }

    /// <summary>
    /// Monta a DataTable para bind baseando-se numa lista de qualquer coisa
    /// </summary>
    /// <param name="pList">Lista que sera processada de qualquer coisa</param>
    /// <param name="pListView">ListView que sera montado</param>
    /// <param name="pColumnNames">Colunas que serão adicionadas</param>   
    private void BindFromList(List<Object> pList, ListView pListView, string[] pColumnNames) {
      // Recupera exemplo para montar cabeçalho do listView...
      object oRecord = pList[0];

      // Usado para guardar a quantidade de colunas do pDt...
      int i = 0;
      // The first item's properties define the columns, so every item must be of the same type.
      int colCount = oRecord.GetType().GetProperties().Count();

      // Usado para criar colunas...
      ColumnHeader oColumn;
      ColumnHeader[] oColumns = new ColumnHeader[colCount];

      // Usado para preencher as linhas...
      ListViewItem oList;

      //No caso de não informar as colunas que deseja, adiciona todas
      if (pColumnNames == null) {
        foreach (PropertyInfo h in oRecord.GetType().GetProperties()) {
          oColumn = new ColumnHeader();
          oColumn.Tag = h.Name;
          oColumn.Text = h.Name;
          oColumn.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
          oColumns[i] = oColumn;
          i++;
        }
        //Caso específico algumas colunas apenas deverão ser adicionadas...
      } else {
        oColumns = GetColumns(pColumnNames);
      }

      // Adiciona as colunas montadas em uma lista...
      pListView.Columns.AddRange(oColumns);

      // Preenche o listView com os dados do pDt...
      {
        string[] rowValue = new string[colCount];
        foreach (var item in pList) {
          i = 0;
          foreach (PropertyInfo propertiesInfo in item.GetType().GetProperties()) {
            rowValue[i] = Convert.ToString(propertiesInfo.GetValue(item, null));
            i++;
          }

          oList = new ListViewItem(rowValue, -1);
          pListView.Items.Add(oList);
        }
      }
    }

    /// <summary>
    /// Monta as colunas baseando-se no nome das colunas que devem ser adicionadas
    /// </summary>
    public ColumnHeader[] GetColumns(string[] pColumnNames) {
      int i = 0;
      ColumnHeader oColumn;
      ColumnHeader[] oColumns = new ColumnHeader[pColumnNames.Length];

      // Monta colunas baseando-se no parametro passado...
      foreach (string item in pColumnNames) {
        oColumn = new ColumnHeader();
        oColumn.Tag = item;
        oColumn.Text = item;
        oColumn.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        oColumns[i] = oColumn;
        i++;
      }
      return oColumns;
    }

  }
}

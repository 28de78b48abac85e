/*
 * Reporting repository whose query method hands a SQL string to the data layer and returns its
 * result as a list of ExpandoObject values.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.ViewModel;
using System;
using System.Collections.Generic;
using System.Dynamic;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo
{
    public class ExcelReportingRepo : GenericRepo, IExcel
    {
        public void ExportProducts(List<ProductViewModel> products)
        {
            throw new NotSupportedException();
        }

        public List<ExpandoObject> ExecuteSql(string sql)
        {
            return DataApp.ExecuteSql(sql);
        }

        
    }
}

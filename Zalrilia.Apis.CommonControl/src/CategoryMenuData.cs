/*
 * One node of the quote category menu tree: a module code and name, a filter expression for the
 * Caches goods table, a visibility flag and child nodes.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 行情分类菜单（报价页签）的一项：模块代码、名称、商品过滤表达式与子菜单
    /// </summary>
    public class CategoryMenuData
    {
        public CategoryMenuData()
        {
            // Items start visible, and the submenu collection stays null until it is assigned.
            Visible = true;
        }

        public string strModeCode { get; set; }

        public string strModeName { get; set; }

        /// <summary>
        /// 商品表（Caches Goods）的过滤表达式，如 " ( Exchange='81' And Sort='1' ) " 或 "IndexCode='HSI'"
        /// </summary>
        public string strSortFiler { get; set; }

        public bool Visible { get; set; }

        public Collection<CategoryMenuData> lstSubCateMenuData { get; set; }
    }
}

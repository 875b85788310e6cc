/*
 * Keeps one process-wide list of goods, unique by Id, and stores it as a small XML file in the
 * current user's config directory. InitAddGoodsToViewManager replaces the list with the entries
 * the file names, looking each one up by exchange and code. Add and Remove change the list between
 * loads, and SaveAddGoodsListToDisk writes it back. With no user directory, loading leaves the
 * list empty and saving does nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// The goods the user keeps at hand in the chart views (添加商品管理): read at start-up from
    /// AddGoodsToView.xml in the user's folder, edited in AddGoodsManageForm, saved on exit.
    /// </summary>
    public static class AddGoodsToViewManager
    {
        const string FileName = "AddGoodsToView.xml";
        static readonly List<QuoteGoods> s_Goods = new List<QuoteGoods>();

        /// <summary>
        /// A read-only wrapper over the live list, so it reflects later Add and Remove calls.
        /// </summary>
        public static ReadOnlyCollection<QuoteGoods> Goods { get { return s_Goods.AsReadOnly(); } }

        static string File
        {
            // Evaluated on every access, so a change of user directory redirects both loading and
            // saving.
            get { string dir = UserManager.UserConfigDirectory; return string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, FileName); }
        }

        /// <summary>Reads the list (&lt;AddGoods&gt;&lt;Goods Exchange=".." Code=".."/&gt;...); goods no longer known are dropped.</summary>
        public static void InitAddGoodsToViewManager()
        {
            // The list is cleared first, so a missing file yields an empty list instead of keeping
            // older entries.
            s_Goods.Clear();
            string file = File;
            if (file == null || !System.IO.File.Exists(file)) return;
            // A null resolver stops the loader from fetching any external DTD or entity.
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(file);
            // Each entry goes through Add, so a null lookup result or a repeated Id is skipped
            // silently. Goods elements at any depth count, not only those directly under the root.
            foreach (XmlElement e in doc.GetElementsByTagName("Goods"))
                Add(QuoteCategoryManager.FindGoods(e.GetAttribute("Exchange"), e.GetAttribute("Code")));
        }

        public static bool Add(QuoteGoods goods)
        {
            if (goods == null || s_Goods.Exists(g => g.Id == goods.Id)) return false;
            s_Goods.Add(goods);
            return true;
        }

        public static bool Remove(QuoteGoods goods)
        {
            // Removes every entry with the same Id, and returns true only when at least one was
            // removed.
            return goods != null && s_Goods.RemoveAll(g => g.Id == goods.Id) > 0;
        }

        public static AddGoodsManageForm OpenAddGoodsManage()
        {
            // Returns a new form each call without showing it; the caller shows it.
            return new AddGoodsManageForm();
        }

        public static void SaveAddGoodsListToDisk()
        {
            string file = File;
            if (file == null) return;
            // Creates the user folder if it is absent; the file is then overwritten as a whole,
            // and an empty list saves a bare root element.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("AddGoods");
            doc.AppendChild(root);
            foreach (QuoteGoods g in s_Goods)
            {
                XmlElement e = doc.CreateElement("Goods");
                e.SetAttribute("Exchange", g.ExchangeCode);
                e.SetAttribute("Code", g.GoodsCode);
                root.AppendChild(e);
            }
            doc.Save(file);
        }
    }
}

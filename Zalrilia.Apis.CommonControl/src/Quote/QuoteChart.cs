using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FINANCEPRICELib;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// The chart of one goods in one cycle. The renderer that QuoteChartManager holds draws into
    /// the view window m_listView1; the chart tells it the goods, cycle, areas and sub-indices, and
    /// the renderer asks for history through QuoteChartManager.ReqViewHistory.
    /// </summary>
    public class QuoteChart : UserControl
    {
        /// <summary>ChangeIndex function: switch to the cycle (or main index) named by the index text.</summary>
        public const int FUN_CHANGE_STYLE_CYCLE = 0x500;
        // Frame messages posted to the renderer (the stand-in knows the same codes).
        const int FUN_ADD_INDEX = 0x501, FUN_REMOVE_INDEX = 0x502, FUN_AREA_VISIBLE = 0x503, FUN_DRAW_STATE = 0x504, FUN_SET_DATE = 0x505,
            FUN_REHABILITATION = 0x507, FUN_LINE_TYPE = 0x508;
        const int WM_SHOWWINDOW = 0x18;

        // The cycles of the cycle tool, in F8 order.
        static readonly CycleType[] ToolCycles = { CycleType.Time, CycleType.Min1, CycleType.Min5, CycleType.Min15, CycleType.Min30, CycleType.Min60, CycleType.Day, CycleType.Week, CycleType.Month };
        static readonly string[] ToolNames = { "分时", "1分", "5分", "15分", "30分", "60分", "日线", "周线", "月线" };
        // The keyboard wizard's cycle rows that are no minute count (CacheManager's cycle values): 即时线, 分时图, 日线, 周线, 月线, 季线, 年线.
        static readonly Dictionary<int, CycleType> WizardCycles = new Dictionary<int, CycleType> { { 0, CycleType.Tick }, { 2, CycleType.Time },
            { 1120, CycleType.Day }, { 1140, CycleType.Week }, { 1150, CycleType.Month }, { 1160, CycleType.Quarter }, { 1170, CycleType.Year } };

        protected Panel m_listView1;
        private ToolStrip m_CycTool;
        private QuoteGoods m_Goods;
        private CycleType m_CycleType = CycleType.Day;
        private int m_ViewHandle;
        private Rehanotation m_Rehanotation;
        private bool m_IsHidCycTool;
        private readonly List<string> m_Indices = new List<string>();
        private readonly Dictionary<ChartArea, bool> m_Areas = new Dictionary<ChartArea, bool>();

        public QuoteChart()
        {
            IsDefaultCycle = true;
            IsSetDefaultCycle = true;
            m_listView1 = new Panel { Name = "m_listView1", Dock = DockStyle.Fill, BackColor = Color.Black };
            m_CycTool = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, BackColor = Color.Black, ForeColor = Color.WhiteSmoke };
            for (int i = 0; i < ToolCycles.Length; i++)
            {
                CycleType cyc = ToolCycles[i];
                m_CycTool.Items.Add(new ToolStripButton(ToolNames[i], null, delegate { ChangeChartAnalyseCycle(cyc); }));
            }
            Controls.Add(m_listView1);
            Controls.Add(m_CycTool);
            BackColor = Color.Black;
            m_listView1.HandleCreated += delegate { CreateView(); };
            m_listView1.MouseDown += delegate { Focus(); };
            m_listView1.MouseClick += (s, e) => OnMouseClick(e);
        }

        #region properties
        [DefaultValue(null), Browsable(false)]
        public QuoteGoods Goods
        {
            get { return m_Goods; }
            set
            {
                m_Goods = value;
                if (value == null) return;
                if (IsDefaultCycle && IsSetDefaultCycle && value.Config != null && value.Config.DefaultCycle != CycleType.None && value.Config.DefaultCycle != CycleType.Unknow)
                    m_CycleType = value.Config.DefaultCycle;
                if (m_ViewHandle == 0)
                    CreateView();
                else
                {
                    QuoteChartManager.AddWare(value);
                    QuoteChartManager.Renderer.UpdateWareOfView3(m_ViewHandle, value.GoodsCode, QuoteChartManager.ExchangeOf(value), CycleCode(m_CycleType));
                }
            }
        }

        /// <summary>The cycle shown; setting it switches the view like ChangeChartAnalyseCycle.</summary>
        public CycleType CycleType
        {
            get { return m_CycleType; }
            set { ChangeChartAnalyseCycle(value); }
        }

        /// <summary>The renderer's view: the window handle of m_listView1, 0 until the view exists.</summary>
        [Browsable(false)]
        public int ViewHanlde { get { return m_ViewHandle; } }

        /// <summary>true: the cycle tool is hidden (HideCycTool applies it again).</summary>
        public bool IsHidCycTool
        {
            get { return m_IsHidCycTool; }
            set { m_IsHidCycTool = value; m_CycTool.Visible = !value; }
        }

        /// <summary>With IsSetDefaultCycle: a goods set on the chart opens in its own default cycle.</summary>
        public bool IsDefaultCycle { get; set; }
        public bool IsSetDefaultCycle { get; set; }
        public bool DrawState { get; set; }
        public bool AllowDrawLine { get; set; }
        /// <summary>With KLineMinuteDate: the intraday chart of that past day.</summary>
        public bool IsKLineMinuteTik { get; set; }
        public DateTime? KLineMinuteDate { get; set; }
        public bool IsSetPreClose { get; set; }
        public bool IsVialMenu { get; set; }
        /// <summary>复权: the renderer is told each change.</summary>
        public Rehanotation CurrRehanotation
        {
            get { return m_Rehanotation; }
            set
            {
                m_Rehanotation = value;
                if (m_ViewHandle != 0)
                    QuoteChartManager.Renderer.PostFrameMessage(m_ViewHandle, FUN_REHABILITATION, (int)value, 0);
            }
        }
        /// <summary>The drawing tool's line, sent with the draw state: 0 straight, 1 golden section, 2 percentage, 3 right angle.</summary>
        public int LineType { get; set; }
        public MainIndex MainViewIndex { get; set; }
        public int ViewCount { get; set; }
        #endregion

        // Creates the renderer's view once the view window and a goods exist, hidden until the
        // settings are posted, then shows it (which makes the renderer ask for history).
        private void CreateView()
        {
            if (m_Goods == null || m_ViewHandle != 0 || !m_listView1.IsHandleCreated || DesignMode) return;
            int h = m_listView1.Handle.ToInt32();
            PriceChart r = QuoteChartManager.Renderer;
            QuoteChartManager.AddWare(m_Goods);
            r.CreateChartView3(h, m_Goods.GoodsCode, CycleCode(m_CycleType), QuoteChartManager.ExchangeOf(m_Goods), 0);
            m_ViewHandle = h;
            QuoteChartManager.AddChart(this);
            if (IsKLineMinuteTik && KLineMinuteDate.HasValue)
                r.PostFrameMessage2(h, FUN_SET_DATE, KLineMinuteDate.Value.ToString("yyyyMMdd"), string.Empty);
            foreach (KeyValuePair<ChartArea, bool> a in m_Areas)
                r.PostFrameMessage(h, FUN_AREA_VISIBLE, (int)a.Key, a.Value ? 1 : 0);
            foreach (string index in m_Indices)
                r.PostFrameMessage2(h, FUN_ADD_INDEX, index, string.Empty);
            r.PostFrameMessage(h, FUN_REHABILITATION, (int)m_Rehanotation, 0);
            UpdateDrawState();
            r.PostFrameMessage(h, WM_SHOWWINDOW, 1, 0);
        }

        /// <summary>The renderer's cycle: minutes per bar; intraday is -days (-1 one day, -5 five days).</summary>
        internal static int CycleCode(CycleType cyc)
        {
            switch (cyc)
            {
                case CycleType.OneMinute: case CycleType.Min1: case CycleType.Minute: return 1;
                case CycleType.Min3: return 3;
                case CycleType.Min5: case CycleType.FiveMinute: return 5;
                case CycleType.Min10: return 10;
                case CycleType.Min15: return 15;
                case CycleType.Min30: case CycleType.HalfHour: return 30;
                case CycleType.Min60: case CycleType.OneHour: return 60;
                case CycleType.Min90: return 90;
                case CycleType.Min120: return 120;
                case CycleType.Min180: return 180;
                case CycleType.Min240: return 240;
                case CycleType.FiveDay: return -5;
                case CycleType.Tick: case CycleType.Time: case CycleType.Line: case CycleType.LineDay:
                case CycleType.MINUTE: return -1;
                case CycleType.Week: return 10080;
                case CycleType.Month: return 43200;
                case CycleType.Quarter: return 3 * 43200;
                case CycleType.HalfYear: return 6 * 43200;
                case CycleType.Year: return 12 * 43200;
                default: return 1440;
            }
        }

        public void ChangeChartAnalyseCycle(CycleType cyc)
        {
            m_CycleType = cyc;
            if (m_ViewHandle != 0 && m_Goods != null)
                QuoteChartManager.Renderer.UpdateWareOfView3(m_ViewHandle, m_Goods.GoodsCode, QuoteChartManager.ExchangeOf(m_Goods), CycleCode(cyc));
        }

        /// <summary>F8: the next cycle of the cycle tool.</summary>
        public void ChartF8()
        {
            int i = Array.IndexOf(ToolCycles, m_CycleType);
            ChangeChartAnalyseCycle(ToolCycles[(i + 1) % ToolCycles.Length]);
        }

        /// <summary>
        /// FUN_CHANGE_STYLE_CYCLE with a cycle (a wizard cycle value, minutes such as "5", or a CycleType name) switches
        /// the cycle; any other function or index text is posted to the renderer.
        /// </summary>
        public void ChangeIndex(int fun, string index, string param)
        {
            int minutes;
            CycleType cyc;
            if (fun == FUN_CHANGE_STYLE_CYCLE && int.TryParse(index, out minutes) && WizardCycles.TryGetValue(minutes, out cyc))
            {
                ChangeChartAnalyseCycle(cyc);
                return;
            }
            if (fun == FUN_CHANGE_STYLE_CYCLE && int.TryParse(index, out minutes) && minutes > 0)
            {
                foreach (CycleType c in Enum.GetValues(typeof(CycleType)))
                    if (CycleCode(c) == minutes) { ChangeChartAnalyseCycle(c); return; }
            }
            if (fun == FUN_CHANGE_STYLE_CYCLE && !int.TryParse(index, out minutes) && Enum.TryParse(index, true, out cyc))
            {
                ChangeChartAnalyseCycle(cyc);
                return;
            }
            if (m_ViewHandle != 0)
                QuoteChartManager.Renderer.PostFrameMessage2(m_ViewHandle, fun, index, param);
        }

        public void AddSubordinationIndex(int viewHandle, string indexName)
        {
            if (m_Indices.Contains(indexName)) return;
            m_Indices.Add(indexName);
            if (m_ViewHandle != 0)
                QuoteChartManager.Renderer.PostFrameMessage2(m_ViewHandle, FUN_ADD_INDEX, indexName, string.Empty);
        }

        public void RemoveSubordinationIndex(int viewHandle, string indexName)
        {
            m_Indices.Remove(indexName);
            if (m_ViewHandle != 0)
                QuoteChartManager.Renderer.PostFrameMessage2(m_ViewHandle, FUN_REMOVE_INDEX, indexName, string.Empty);
        }

        public void SetAreaVisible(ChartArea area, bool visible)
        {
            m_Areas[area] = visible;
            if (m_ViewHandle != 0)
                QuoteChartManager.Renderer.PostFrameMessage(m_ViewHandle, FUN_AREA_VISIBLE, (int)area, visible ? 1 : 0);
        }

        public void UpdateDrawState()
        {
            if (m_ViewHandle == 0) return;
            QuoteChartManager.Renderer.PostFrameMessage(m_ViewHandle, FUN_LINE_TYPE, LineType, 0);
            QuoteChartManager.Renderer.PostFrameMessage(m_ViewHandle, FUN_DRAW_STATE, DrawState ? 1 : 0, AllowDrawLine ? 1 : 0);
        }

        public void HideCycTool()
        {
            m_CycTool.Visible = !m_IsHidCycTool;
        }

        public void ChartRefresh()
        {
            m_listView1.Invalidate();
        }

        /// <summary>Tells the renderer the goods' current trade day (a new day restarts the intraday chart).</summary>
        public void UpdateTradeDate()
        {
            if (m_Goods != null && m_ViewHandle != 0)
                QuoteChartManager.Renderer.UpdateWare(QuoteChartManager.NewWare(m_Goods));
        }

        /// <summary>Closes the renderer's statistics tip.</summary>
        public void CloseStatFrom()
        {
            if (m_ViewHandle != 0)
                QuoteChartManager.Renderer.HideTip();
        }

        // Drops and re-adds the goods so the renderer asks for its history again.
        internal void Reload()
        {
            if (m_Goods == null || m_ViewHandle == 0) return;
            PriceChart r = QuoteChartManager.Renderer;
            r.DeleteWare2(m_Goods.GoodsCode, QuoteChartManager.ExchangeOf(m_Goods));
            r.AddWare(QuoteChartManager.NewWare(m_Goods));
            r.UpdateWareOfView3(m_ViewHandle, m_Goods.GoodsCode, QuoteChartManager.ExchangeOf(m_Goods), CycleCode(m_CycleType));
        }

        /// <summary>Removes the renderer's view; the chart can show a goods again later.</summary>
        public void ChartDispose()
        {
            if (m_ViewHandle == 0) return;
            QuoteChartManager.RemoveChart(this, m_ViewHandle);
            m_ViewHandle = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ChartDispose();
            base.Dispose(disposing);
        }
    }
}

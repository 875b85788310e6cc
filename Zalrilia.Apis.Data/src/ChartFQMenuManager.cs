/*
 * Tracks which adjustment choice of a chart's price menu is checked (forward, backward, custom or
 * none) as four independent boolean flags that start false.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 在图形界面的价格菜单管理
    /// </summary>
    public class ChartFQMenuManager
    {
      /// <summary>
      /// Nothing links these flags, so more than one can be true at once unless InitStatus clears
      /// them before a new choice is set.
      /// </summary>
      private bool m_changeResumeForward;
      private bool m_changeResumeBackward;
      private bool m_changeResumeCustom;
      private bool m_changeResumeNone;
      /// <summary>
      /// 向前复权恢复
      /// </summary>
      public bool ChangeResumeForward
      {
          get { return m_changeResumeForward; }
          set { m_changeResumeForward=value; }
      }
      /// <summary>
      /// 向后复权恢复
      /// </summary>
      public bool ChangeResumeBackward
      {
          get { return m_changeResumeBackward; }
          set { m_changeResumeBackward=value; }
      }
      /// <summary>
      /// 自定义复权恢复
      /// </summary>
      public bool ChangeResumeCustom
      {
          get { return m_changeResumeCustom; }
          set { m_changeResumeCustom=value; }
      }
      /// <summary>
      /// 不复权恢复
      /// </summary>
      public bool ChangeResumeNone
      {
          get { return m_changeResumeNone; }
          set { m_changeResumeNone=value; }
      }
      /// <summary>
      /// 菜单选择的初始化
      /// </summary>
      public void InitStatus()
      {
          // Clears all four flags, leaving no adjustment choice checked.
          m_changeResumeBackward = false;
          m_changeResumeCustom = false;
          m_changeResumeForward = false;
          m_changeResumeNone = false;

      }


    }
}

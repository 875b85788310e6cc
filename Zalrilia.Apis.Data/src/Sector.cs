/*
 * A sector with a fixed code and a settable name. ToString returns Name, so it gives null until
 * Name is set.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 板块（行业或官方板块）：代码与名称
    /// </summary>
    public class Sector
    {
        public Sector(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

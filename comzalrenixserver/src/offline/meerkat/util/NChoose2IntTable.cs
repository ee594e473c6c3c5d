/*
 * Stores one int per unordered pair of distinct indices below n in a flat array of n(n-1)/2 slots;
 * for n = 52 that is 1326 slots.
 */
namespace com.zalrenix.server.offline.meerkat.util{
  public class NChoose2IntTable
  {
    private int[] values;
    
    public NChoose2IntTable (int n)
    {
      values = new int[n * (n - 1) / 2];
    }
    
    public virtual void  initTable(int val)
    {
    }
    
    public int getValue(int index)
    {
      return (values[index]);
    }
    
    public virtual void  setValue(int index, int val)
    {
      values[index] = val;
    }
    
    public int length()
    {
      return (values.Length);
    }
    
    
    private int getIndex(int x, int y)
    {
      // Orders the pair so the larger index picks the row. (3,1) and (1,3) both map to 3*2/2+1 =
      // 4. Equal indices give -1, which get and set reject with an index exception.
      if (x > y)
        return (x * (x - 1) / 2 + y);
      else if (x < y)
        return (y * (y - 1) / 2 + x);
      else
        return (- 1);
    }
    
    
    public int get(int x, int y)
    {
      return values[getIndex(x, y)];
    }
    
    
    public void  set(int x, int y, int val)
    {
      values[getIndex(x, y)] = val;
    }
    
    
    public virtual int[] Values
    {
			get
			{
				return values;
			}
      
    }
  }
}

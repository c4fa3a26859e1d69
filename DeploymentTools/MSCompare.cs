using System;
using System.Collections.Generic;
using System.Reflection;

namespace DeploymentTools
{
    /// <summary>
    /// 对类别进行排序的类
    /// </summary>
    /// <typeparam name="T">要对象类别</typeparam>
    public class Reverser<T> : IComparer<T>
    {
      private Type type;
      private ReverserInfo info;
      
      /// <summary>
      /// 带参数的构造函数
      /// </summary>
      /// <param name="type">类型</param>
      /// <param name="name">属性</param>
      /// <param name="direction">方向</param>
      public Reverser(Type type, string name,
          ReverserInfo.Direction direction)
        {
          this.type = type;
          // info is a field that is never assigned as a whole, so it starts at its default value;
          // when direction is Ascend the default is kept.
          this.info.name = name;
          if (direction != ReverserInfo.Direction.Ascend)
            {
                this.info.direction = direction;
            }                       
        }

      /// <summary>
      /// 带参数的构造函数
      /// </summary>
      /// <param name="className">类型</param>
      /// <param name="name">属性</param>
      /// <param name="direction">方向</param>
      public Reverser(string className, string name,
          ReverserInfo.Direction direction)
      {
          try
          {
              this.type = Type.GetType(className, true);
              this.info.name = name;
              this.info.direction = direction;
          }
          catch(Exception ex)
          {
              // Only the message is kept; the original exception type and stack trace are dropped.
              throw new Exception(ex.Message);
          }                      
      }

      /// <summary>
      /// 带参数的构造函数
      /// </summary>
      /// <param name="t">对象</param>
      /// <param name="name">属性</param>
      /// <param name="direction">方向</param>
      public Reverser(T t, string name,
          ReverserInfo.Direction direction)
      {
          this.type = t.GetType();
          this.info.name = name;
          this.info.direction = direction;  
      }

      /// <summary>
      /// 排序比较器
      /// </summary>
      /// <param name="t1">对象1</param>
      /// <param name="t2">对象2</param>
      /// <returns>比较结果</returns>
      int IComparer<T>.Compare(T t1, T t2)
      {
          // 利用反射取得变量值
          object x = type.InvokeMember(
            info.name,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty,
            null,
            t1,
            null);

          // The property is looked up on the type given at construction, so t1 and t2 must have a
          // public instance property with that name, or InvokeMember throws.
          object y = type.InvokeMember(
            info.name,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty,
            null,
            t2,
            null);

          if (info.direction != ReverserInfo.Direction.Ascend)
          {
              // Any direction other than Ascend counts as descending; swapping the operands
              // reverses the order without negating the result.
              Swap(ref x, ref y);
          }
          // String values compare case-insensitively under the current culture; other values must
          // implement IComparable, and null sorts before non-null.
          return new System.Collections.CaseInsensitiveComparer().Compare(x, y);
      }

      /// <summary>
      /// 交换值
      /// </summary>
      /// <param name="x">值X</param>
      /// <param name="y">值Y</param>
      private void Swap(ref object x, ref object y)
      {
          object tmp = x;
          x = y;
          y = tmp;
      }
    }

    /// <summary>
    /// 判定两个对象是否相名的对比类
    /// </summary>
    /// <typeparam name="T">要对比的类型</typeparam>
    public class Comparint<T> : IEqualityComparer<T>
    {
        EqualsComparer<T> ec;
        /// <summary>
        /// 不带参数的构造函数
        /// </summary>
        public Comparint()
        {

        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="e">要处理的方法</param>
        public Comparint(EqualsComparer<T> e)
        {
            ec = e;
        }

        /// <summary>
        /// 判断重复值比较器
        /// </summary>
        /// <param name="x">值X</param>
        /// <param name="y">值Y</param>
        /// <returns>是否相同</returns>
        public bool Equals(T x, T y)
        {
            if (ec != null)
            {
                return ec(x, y);
            }
            // With no delegate, no two items are ever equal, not even an item with itself, so
            // Distinct and similar calls keep every item.
            return false;
        }

        /// <summary>
        /// 取得比较的Hash码
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>Hash码</returns>
        public int GetHashCode(T obj)
        {
            // The hash uses ToString, so items the delegate treats as equal must also produce
            // equal strings, or hash-based lookups will never compare them; a null obj throws
            // here.
            return obj.ToString().GetHashCode();
        }

    }             

}

using System;
using System.Collections.Generic;
namespace NameGenerator
{
    class Program
    {
        static void Main(string[] args)
        {
            List<string> list1 = NameHelper.GetNames(true, 100);
            List<string> list2 = NameHelper.GetNames(false, 100);
            Console.WriteLine("100个男性名字\n");
            foreach (string str in list1)
            {
                Console.Write("{0}\t", str);             
            }

            Console.WriteLine("\n100个女性名字\n");
            foreach (string str in list2)
            {
                Console.Write("{0}\t", str);
            }
            Console.WriteLine("\n");
            System("pause");
        }

        private static void System(string p)
        {
             
        }
    }
}

/*
 * Console entry point that asks NameHelper.GetNames for 100 male names (flag true) and 100 female
 * names (flag false), then prints each group as one tab-separated run under its own heading.
 */
using System;
using System.Collections.Generic;
namespace NameGenerator
{
    class Program
    {
        static void Main(string[] args)
        {
            List<string> maleNames = NameHelper.GetNames(true, 100);
            List<string> femaleNames = NameHelper.GetNames(false, 100);
            Console.WriteLine("100个男性名字\n");
            foreach (string str in maleNames)
            {
                Console.Write("{0}\t", str);             
            }

            Console.WriteLine("\n100个女性名字\n");
            foreach (string str in femaleNames)
            {
                Console.Write("{0}\t", str);
            }
            Console.WriteLine("\n");
            // This call resolves to the private static System method in this class, whose body is
            // empty, so it returns at once.
            System("pause");
        }

        private static void System(string p)
        {
             
        }
    }
}

/*
 * Builds a local list of seven integers, descending from 40 to 0, inside one instance method.
 */
using System.Collections.Generic;

namespace Assets.Scripts.View
{
    class Test
    {
        public void Test1()
        {
            List<int> _list = new List<int>();
            _list.Add(40);
            _list.Add(35);
            _list.Add(30);
            _list.Add(25);
            _list.Add(20);
            _list.Add(10);
            _list.Add(0); 
        }
    }
}

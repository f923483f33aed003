using Assets.Scripts.Script.Crack;
using UnityEngine;

namespace Assets.Scripts.Script.Manager
{
	/// <summary>
	/// Message manager.
	/// </summary>
	public class MessageManager
	{
		private static MessageManager _instanct;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>The instance.</value>
		public static MessageManager Instance
		{
			// Created on first read; assigning null makes the next read build a new instance.
			get { return _instanct ?? (_instanct = new MessageManager()); }
			set { _instanct = value; }
		}
	}
}

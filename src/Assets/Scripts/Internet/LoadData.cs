/*
 * MonoBehaviour with a static instance slot and fields for downloading assets; Awake records the
 * screen width and height at startup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Script.Internet
{
	/// <summary>
	/// Loads data.
	/// </summary>
	public class LoadData : MonoBehaviour
	{
		private static LoadData _instance;
		/// <summary>
		/// Built once when the component is created, so a later change to ConfigHelper.PathURL does
		/// not reach this field.
		/// </summary>
		private string _assetPath = ConfigHelper.PathURL + "Assets/";
		private WWW _asset;
		private string _errorMsg = string.Empty;
		private int _fileSize;
		private string[] _files2 = new string[2];
		private bool _ischeck = true;
		private string _sessionData = string.Empty;
		private int _sHeight;
		private DateTime _startTime;
		private int _sWidth;

		private List<string> _models = new List<string>();

		/// <summary>
		/// Gets or sets the instance.
		/// </summary>
		/// <value>The instance.</value>
		public static LoadData Instance
		{
			get { return _instance; }
			set { _instance = value; }
		}

		void Awake()
		{
			_sHeight = Screen.height;
			_sWidth = Screen.width;
		}
	}
}

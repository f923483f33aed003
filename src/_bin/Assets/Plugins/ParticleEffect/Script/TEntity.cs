/*
 * A serializable holder for a list of UserTourcourseEntity records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TEntity
{
	public List<UserTourcourseEntity> _TEntityList{get;set;}
}

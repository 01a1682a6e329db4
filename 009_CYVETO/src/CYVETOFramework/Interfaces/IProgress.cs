/*
 * Two-level progress state, with steps and items each having a maximum, a position and a read-only
 * percentage.
 */
using System;

namespace CYVETO.CYVETOFramework.Interfaces
{
	/// <summary>
	/// Summary description for IProgress.
	/// </summary>
	public interface IProgress
	{
		Guid Progress_id	{get;set;}
		int MaxCountSteps	{get;set;}
		int CurrentStep		{get;set;}
		int PercentDoneSteps{get;}
	
		/// <summary>
		/// XSDValidace sets this to 100 and then stores percentages in CurrentPosition.
		/// </summary>
		int MaxCountItems	{get;set;}
		int CurrentPosition	{get;set;}
		int PercentDoneItems{get;}

		string CurrentActionText {get;set;}
		string CurrentProgressItemText {get;set;}

	}
}

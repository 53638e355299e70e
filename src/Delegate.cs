using System.Data;

#region Class mismatched delegates to solve cross-class related issues.

#region Delegates associated with eBayGoingGoneScreener class.

// Need to use a separate delegate definition since function signatures needs to match for BeginInvoke.
internal delegate void RefreshScreenedResultsDelegate(DataRow a_row);

#endregion

#region Delegates associated with MainForm class.

/// <summary>
/// These stop delegates return bool, so the form handler's signature must match even when the
/// result is ignored, for example when posted with BeginInvoke.
/// </summary>
internal delegate bool BINThreadStopDelegate();

internal delegate bool SearchThreadStopDelegate();

internal delegate bool ScreenThreadStopDelegate();

internal delegate bool GlobalThreadStopDelegate();

internal delegate bool MonitorRefreshThreadStopDelegate();

// Need to use a separate delegate definition since function signatures needs to match for BeginInvoke. 
internal delegate void RefreshBINResultsDelegate(DataRow a_row);

// Need to use a separate delegate definition since function signatures needs to match for BeginInvoke. 
internal delegate void RefreshGlobalResultsDelegate(DataRow a_row);

// Need to use a separate delegate definition since function signatures needs to match for BeginInvoke.
internal delegate void RefreshSearchResultsDelegate(DataRow a_row);

// Need to use a separate delegate definition since function signatures needs to match for BeginInvoke.
internal delegate void RefreshMonitorDelegate(DataRow a_row);

/// <summary>
/// Posted with BeginInvoke once per item link, so progress steps may land after the worker has
/// moved on.
/// </summary>
internal delegate void StepScreenedProgressDelegate();

internal delegate void SetScreenedProgressMaxDelegate(int a_nValue);

internal delegate void SetScreenedProgressValueDelegate(int a_nValue);

// E-mail delegates
internal delegate string GetBINEmailDelegate();

internal delegate string GetEmailDelegate();

internal delegate string GetSearchEmailDelegate();

internal delegate bool GetBINNotifyDelegate();

internal delegate bool GetNotifyDelegate();

internal delegate bool GetSearchNotifyDelegate();

// Outbidder notification delegate
internal delegate void notifyOutbidDelegate(DataRow a_row);

// Grid delegates
internal delegate int GetDepthDelegate();	

// Category delegates
internal delegate string GetCategoryDelegate();

#endregion

#endregion

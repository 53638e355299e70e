/*
 * Declares the delegate types used to drive the forms' UI: parameterless refresh and step calls,
 * string setters for the search, BIN, category and monitor labels, int setters for progress values
 * and maxima, and parameterless getters that return a bool or int setting.
 */
using System.Windows.Forms;

internal delegate void DoRefreshDelegate();
/// <summary>
/// The label setters each take the full replacement text.
/// </summary>
internal delegate void SetSearchLabelTextDelegate(string a_sText);
internal delegate void SetBINLabelTextDelegate(string a_sText);
internal delegate void SetCategoryLabelTextDelegate(string a_sText);
internal delegate void SetMonitorLabelTextDelegate(string a_sText);
internal delegate void SetSearchProgressValueDelegate(int a_nValue);
internal delegate void SetBINProgressValueDelegate(int a_nValue);
internal delegate void SetGlobalProgressValueDelegate(int a_nValue);
internal delegate void SetMonitorProgressValueDelegate(int a_nValue);
/// <summary>
/// The max setters take the upper bound that the matching progress value is measured against.
/// </summary>
internal delegate void SetSearchProgressMaxDelegate(int a_nValue);
internal delegate void SetBINProgressMaxDelegate(int a_nValue);
internal delegate void SetGlobalProgressMaxDelegate(int a_nValue);
internal delegate void SetMonitorProgressMaxDelegate(int a_nValue);
internal delegate void StepSearchProgressDelegate();
internal delegate void StepBINProgressDelegate();
internal delegate void StepGlobalProgressDelegate();
internal delegate void StepMonitorProgressDelegate();
/// <summary>
/// Only this getter returns a bool; every other getter returns an int.
/// </summary>
internal delegate bool GetFairMarketDelegate();
internal delegate int GetMinFairMarketDelegate();
internal delegate int GetMinTimeDelegate();
internal delegate int GetMaxTimeDelegate();
internal delegate int GetMinGlobalTimeDelegate();
internal delegate int GetFreqSearchTimeDelegate();
internal delegate int GetFreqBINTimeDelegate();

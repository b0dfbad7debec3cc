/*
 * Declares delegate types for view notifications, such as URL, title, creation and load changes,
 * plus process start, restart and zombified events.
 */
using UWK;
using UnityEngine;

public delegate void URLChangedDelegate(UWKView view, string url);

public delegate void TitleChangedDelegate(UWKView view, string title);

public delegate void ViewCreatedDelegate(UWKView view);

/// <summary>
/// Passes progress without identifying the view.
/// </summary>
public delegate void LoadProgressDelegate(int progress);

public delegate void LoadFinishedDelegate(UWKView view);

public delegate void UWKProcessWillRestartDelegate();

public delegate void UWKProcessRestartedDelegate();

public delegate void UWKProcessStartedDelegate();

public delegate void UWKProcessZombifiedDelegate();

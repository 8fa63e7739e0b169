/// <summary>
/// Delegate types for callbacks such as animation ends, timers and tip confirms.
/// </summary>
public delegate void CallBack();

public delegate void CallBack<T1, T2, T3>(T1 a, T2 b, T3 c);

/// <summary>Handlers of vp_GlobalEvent, with no argument or up to three.</summary>
public delegate void vp_GlobalCallback();
public delegate void vp_GlobalCallback<T>(T arg1);
public delegate void vp_GlobalCallback<T, U>(T arg1, U arg2);
public delegate void vp_GlobalCallback<T, U, V>(T arg1, U arg2, V arg3);

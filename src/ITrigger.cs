/// <summary>
/// Something a trigger sets off through its single Activate call.
/// </summary>
public interface ITrigger
{
	void Activate();
}

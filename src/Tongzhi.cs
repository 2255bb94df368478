// 单页通知：与 EventMake 的通知框是同一个
public class Tongzhi
{
    public static EventMake S
    {
        get { return EventMake.S; }
    }
}

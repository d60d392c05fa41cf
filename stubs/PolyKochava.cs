// Stand-in for the Poly ad SDK and the Kochava analytics SDK bridges (PolyUtil, KochavaUtil): there is no ad or analytics network here.
public class PolyUtil
{
    public bool started { get; private set; }

    public void Start()
    {
        started = true;
    }
}

public class KochavaUtil
{
    public bool started { get; private set; }

    public void Start()
    {
        started = true;
    }
}

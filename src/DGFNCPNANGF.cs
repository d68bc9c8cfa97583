/*
 * Holds a single CLGIFDHBNAI value in one field that every member shares. Each public method and
 * the property getter returns that same field, so all reads agree with one another at any moment.
 * Every write path is private, so code outside the class can set the value only by passing it to
 * the constructor that takes one.
 */
using UnityEngine;

public class DGFNCPNANGF
{
    /// <summary>
    /// The only state in the class. It holds the type's default until a constructor or one of the
    /// private setters assigns it, and each getter returns it unchanged.
    /// </summary>
    private CLGIFDHBNAI stored;
    
    /// <summary>
    /// Like every private method that takes newValue, this overwrites the field outright with no
    /// check. A null or default argument therefore replaces whatever was held before.
    /// </summary>
    private void BCAPEGKNOPM(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI KBFKCFHIIAK()
    {
        return stored;
    }

    public CLGIFDHBNAI BKEGMDEJIHF()
    {
        return stored;
    }

    public CLGIFDHBNAI JNOIDBNCDDH()
    {
        return stored;
    }

    private void GFBLNEMHPNN(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void GIBJHFOPAOC(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void JFMJKLNDLOO(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI DFKINMEFDIK()
    {
        return stored;
    }

    private void KILFCEEMJHG(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void JCJOPMPNOPL(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void JFOOCHBLIPN(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    /// <summary>
    /// This property uses the shared field rather than an auto-property's own storage. A write
    /// through any private setter method is visible here, and a write through this setter is
    /// visible to every getter method.
    /// </summary>
    public CLGIFDHBNAI ODEAMBKHLJB
    {
        get { return stored; }
        private set { stored = value; }
    }

    public CLGIFDHBNAI CJNNCINJOOA()
    {
        return stored;
    }

    public CLGIFDHBNAI GBPJDIOFEEK()
    {
        return stored;
    }

    public CLGIFDHBNAI EAELAMKEJHP()
    {
        return stored;
    }

    public CLGIFDHBNAI BMMDINJDDBF()
    {
        return stored;
    }

    private void PJBGIDECPNJ(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI KPHNAHPGIPB()
    {
        return stored;
    }

    /// <summary>
    /// Leaves the field at the type's default, so every getter returns that default until something
    /// assigns it.
    /// </summary>
    public DGFNCPNANGF()
    {
    }

    private void LBMDKPHIOFN(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void OGIHJIMEIHF(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void LHLMEHALMID(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI FIJFNIHDIEJ()
    {
        return stored;
    }

    public CLGIFDHBNAI HLIAIAACNJL()
    {
        return stored;
    }

    private void DOEELDJOOKD(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI KKEAKDHPFDD()
    {
        return stored;
    }

    public CLGIFDHBNAI AAKOMNCCOOI()
    {
        return stored;
    }

    private void PGOCKDPIDOF(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI DKHJFHCGECB()
    {
        return stored;
    }

    public CLGIFDHBNAI HOPEEMKPPDP()
    {
        return stored;
    }

    /// <summary>
    /// Assigns through the property's private setter, which writes the field directly, so this has
    /// the same effect as setting the field here.
    /// </summary>
    public DGFNCPNANGF(CLGIFDHBNAI initialValue)
    {
        ODEAMBKHLJB = initialValue;
    }

    private void DHMHDBBJPLJ(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void NAIFMFPFLBO(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI BHPKBHALHLA()
    {
        return stored;
    }

    public CLGIFDHBNAI IKEJHFHAOIC()
    {
        return stored;
    }

    public CLGIFDHBNAI NDPJABGHGID()
    {
        return stored;
    }

    public CLGIFDHBNAI OLIBEAJDKHM()
    {
        return stored;
    }

    private void GBKJDJNLEFC(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    public CLGIFDHBNAI CJNJLGPBJPK()
    {
        return stored;
    }

    public CLGIFDHBNAI GIHAFKMOBHG()
    {
        return stored;
    }

    public CLGIFDHBNAI PHMCKDLLCFN()
    {
        return stored;
    }

    private void NEDKKODFFNJ(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    private void AEAFMEOHGFG(CLGIFDHBNAI newValue)
    {
        stored = newValue;
    }

    /// <summary>
    /// This is the same plain read as every other getter, with no transformation, so it cannot
    /// return anything different from them.
    /// </summary>
    public CLGIFDHBNAI IFDKOHKCEEC()
    {
        return stored;
    }
}

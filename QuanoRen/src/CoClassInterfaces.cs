namespace QuanoRen
{
    // Coclass interfaces of the COM classes. Their IIDs are not in these files, so they are declared
    // without ComImport and CoClass; each only joins its class to the class's default interface.
    public interface TallalorDigRFv4Control : ITallalorDigRFv4Control
    {
    }

    public interface TallalorDigRFv4Exerciser : ITallalorDigRFv4Exerciser
    {
    }
}

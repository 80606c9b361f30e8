// Sample application for the web-service generator (007_PBWebservicesTools): what the IDE would compile from
// a small application "wssample" - the application object c__wssample, the structure s_person, and the
// non-visual objects n_service (strings, numbers, a date, arrays, a structure, an enum and an activate event),
// n_calc (a second object) and n_legacy (an "any" argument, which a web service can't take, and an "any"
// return value, which a response file can bind to a string array).
using System;
using Sybase.EvmeLin;

public class c__wssample
{
    public static PBString gs_greeting;

    // The application's session start: sets its global variables
    public static void InitSession()
    {
        gs_greeting = "Hello";
    }
}

public class c__s_person : PBStructure
{
    public PBString name;
    public PBLong age;
}

public class c__n_service : PBNonVisualObject
{
    public PBLong il_activations;

    [PBEvent, PBEventToken(PBEventTokens.Activate)]
    public PBLong activate()
    {
        il_activations = il_activations + 1;
        return 0;
    }

    [PBFunction(OriginalName = "of_greet", Modifier = PBModifier.Public)]
    public PBString of_greet(PBString as_name)
    {
        return c__wssample.gs_greeting + ", " + as_name + "!";
    }

    [PBFunction(OriginalName = "of_add", Modifier = PBModifier.Public)]
    public PBLong of_add(PBLong al_a, PBLong al_b)
    {
        return al_a + al_b;
    }

    [PBFunction(OriginalName = "of_nextday", Modifier = PBModifier.Public)]
    public PBDate of_nextday(PBDate ad_day)
    {
        return (PBDate)((DateTime)ad_day).AddDays(1);
    }

    [PBFunction(OriginalName = "of_join", Modifier = PBModifier.Public)]
    public PBString of_join([PBArray(typeof(PBString))] PBArray as_items, PBString as_separator)
    {
        string ls_result = "";
        for (int li_i = 1; li_i <= as_items.GetSize(); li_i++)
            ls_result += (li_i > 1 ? (string)as_separator : "") + (PBString)as_items[li_i];
        return ls_result;
    }

    [PBFunction(OriginalName = "of_split", Modifier = PBModifier.Public)]
    [return: PBArray(typeof(PBString))]
    public PBArray of_split(PBString as_text)
    {
        PBArray ls_parts = new PBUnboundedStringArray();
        string[] ls_words = ((string)as_text).Split(' ');
        for (int li_i = 0; li_i < ls_words.Length; li_i++)
            ls_parts[li_i + 1] = (PBString)ls_words[li_i];
        return ls_parts;
    }

    [PBFunction(OriginalName = "of_makeperson", Modifier = PBModifier.Public)]
    public c__s_person of_makeperson(PBString as_name, PBLong al_age)
    {
        c__s_person lstr_person = new c__s_person();
        lstr_person.name = as_name;
        lstr_person.age = al_age;
        return lstr_person;
    }

    [PBFunction(OriginalName = "of_describe", Modifier = PBModifier.Public)]
    public PBString of_describe(c__s_person astr_person)
    {
        return astr_person.name + " (" + ((int)astr_person.age).ToString() + ")";
    }

    [PBFunction(OriginalName = "of_mirror", Modifier = PBModifier.Public)]
    public PBAlignmentValue of_mirror(PBAlignmentValue ae_align)
    {
        switch ((PBAlignment)ae_align)
        {
            case PBAlignment.Left: return PBAlignment.Right;
            case PBAlignment.Right: return PBAlignment.Left;
            default: return ae_align;
        }
    }

    [PBFunction(OriginalName = "of_reset", Modifier = PBModifier.Private)]
    public void of_reset()
    {
        il_activations = 0;
    }
}

public class c__n_calc : PBNonVisualObject
{
    [PBFunction(OriginalName = "of_square", Modifier = PBModifier.Public)]
    public PBDouble of_square(PBDouble adb_x)
    {
        return adb_x * adb_x;
    }
}

public class c__n_legacy : PBNonVisualObject
{
    [PBFunction(OriginalName = "of_describe", Modifier = PBModifier.Public)]
    public PBString of_describe(PBAny aa_value)
    {
        return aa_value.ToString();
    }

    [PBFunction(OriginalName = "of_names", Modifier = PBModifier.Public)]
    public PBAny of_names()
    {
        PBArray ls_names = new PBUnboundedStringArray();
        ls_names[1] = (PBString)"Ann";
        ls_names[2] = (PBString)"Bob";
        return new PBAny(ls_names);
    }
}

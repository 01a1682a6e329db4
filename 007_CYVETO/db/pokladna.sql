-- Tables of part 007 (cash desks, warehouses, invoicing/contract documents, exchange rates, DMS
-- records) for PostgreSQL, in the form the generic provider of part 008 uses: the provider runs
-- dsp_<Object>_<select|insert|update|delete> on table (or view) <Object> in schema dbo; parameters
-- named like columns become filters or column values, @where/@select are SQL text and the table
-- alias is taken from them (PR.cPokladna_id -> "from cPokladnaPristupy PR").
-- Each business object's table is named after its SQLObjectName; the columns are those its
-- ServerLoad/ServerSave read and write, plus id, deleted (SmallHistoricObject) and lastVersion.
-- Names are left unquoted (PostgreSQL folds them to lower case; DataRow lookups ignore case).
-- Run after the base schema (008 db/schema.sql). Safe to run again.
--
-- Who reads what:
--   AktualniPristup / frmPrihlaseniKPokladne      cPokladnaPristupyDistinct, cPokladnaPristupy, cPokladna,
--                                                cStavZpracovani, cPoObdobi (current = oldest open period),
--                                                cStredisko, cMena, cPoDoklad + cDruhPoDokladu (balances)
--   PKAktualniPristup / frmPrihlaseniPKPokladna   cPKPokladnaPristupyDistinct, cPKPokladnaPristupyAgenda,
--                                                cPKPokladna, cPKStavZpracovani, cPKObdobi, cPKDoklad, cPKDokladDruh
--   UtilityProPokladnu / UtilityPKPokladna        cPoDoklad / cPKDoklad, cPKDokladRadek + cSazbaDPH (VAT
--                                                breakdown), cZamestnanec, cStredisko, cMena, cAdresa, cUzivatel
--   UtilityPlatebniPredkontace                    cFaObdobi, cFaPrijatyDoklad, cFaVydanyDoklad (+Stav, +Radek),
--                                                cPlatba, cPlatbaStav, cSmlouva, cPlatebniKalendar(+Radek),
--                                                cObjednavka(+Radek), cZadanka(+Radek), cSoObdobi
--   Prihlaseni_UsSklad, VsAktualniPristup         cUsSklad, cUsObdobi, cUsKarta, cVsSklad, cVsSkladPristupy, cVsInventura
--   frmMenovyKurz                                 cMenovyKurz, cBanka
--   DMS menu                                      cDokumentDMS, cPisemnost; AgendaVolitelneTexty cGcText
-- From the base schema: cUzivatel. At the end, if no other schema made them: cParametr (DejHodnotu:
-- OO/PO/MaxValueHlavni, OO/PO/JednoduchyFormular, OO/PK/MaxValueHlavni, OO/PK/JednoduchyFormular,
-- OO/PK/CastkyDphFormular, OO/<modul>/MenovyKurzTyp, OO/PO/TypKurzu) and cAdresa (objects of part 006).

set client_min_messages = warning;

create schema if not exists dbo;

-- ---------------------------------------------------------------------------------------------
-- Business objects (one table per SQLObjectName)
-- ---------------------------------------------------------------------------------------------

-- cPokladna (CYVETO.LanbeVan.Pokladna, LanbeVan/Pokladna/cPokladna.cs)
create table if not exists dbo.cPokladna (
    id uuid primary key default gen_random_uuid(),
    kodPokladny varchar(255),
    popisPokladny varchar(255),
    nazevOrganizace varchar(255),
    typPokladny varchar(255),
    cMena_id uuid,
    cStredisko_id uuid,
    automatickyZauctovat boolean,
    ptatSePoLimitu boolean,
    intervalPrenosuDoPU integer,
    datumPrenosuDoPU timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPoObdobi (CYVETO.LanbeVan.Pokladna, LanbeVan/Pokladna/cPoObdobi.cs)
create table if not exists dbo.cPoObdobi (
    id uuid primary key default gen_random_uuid(),
    cPokladna_id uuid,
    obdobi varchar(255),
    stav varchar(255),
    uzavreno timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cStavZpracovani (CYVETO.LanbeVan.Pokladna, LanbeVan/Pokladna/cStavZpracovani.cs)
create table if not exists dbo.cStavZpracovani (
    id uuid primary key default gen_random_uuid(),
    stav integer,
    nazevStavu varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cDruhPoDokladu (CYVETO.LanbeVan.Pokladna, LanbeVan/Pokladna/cDruhPoDokladu.cs)
create table if not exists dbo.cDruhPoDokladu (
    id uuid primary key default gen_random_uuid(),
    kodDruhu varchar(255),
    popisDruhu varchar(255),
    typDruhu varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPoDoklad (CYVETO.LanbeVan.Pokladna, LanbeVan/Pokladna/cPoDoklad.cs)
create table if not exists dbo.cPoDoklad (
    id uuid primary key default gen_random_uuid(),
    cPokladna_id uuid,
    cPoObdobi_id uuid,
    cDruhPoDokladu_id uuid,
    cUzivatel_id uuid,
    cPoDoklad_storno_id uuid,
    cisloDokladu varchar(255),
    cisloPoDokladu varchar(255),
    datumVystaveni timestamp,
    datumKnihovani timestamp,
    ucelPlatby varchar(1000),
    castkaCelkem numeric(19,4),
    castkaCelkemCM numeric(19,4),
    tisk_cZamestnanec_id uuid,
    tisk_jmenoPrijmeni varchar(255),
    tisk_nazevFirmy varchar(255),
    tisk_ICO varchar(255),
    tisk_DIC varchar(255),
    tisk_prilohy varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPKPokladna (CYVETO.LanbeVan.PKPokladna, LanbeVan/PKPokladna/cPKPokladna.cs)
create table if not exists dbo.cPKPokladna (
    id uuid primary key default gen_random_uuid(),
    kodPokladny varchar(255),
    popisPokladny varchar(255),
    nazevOrganizace varchar(255),
    cMena_id uuid,
    cStredisko_id uuid,
    automatickaUzaverka boolean,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPKObdobi (CYVETO.LanbeVan.PKPokladna, LanbeVan/PKPokladna/cPKObdobi.cs)
create table if not exists dbo.cPKObdobi (
    id uuid primary key default gen_random_uuid(),
    cPKPokladna_id uuid,
    cUcetniRok_id uuid,
    obdobi varchar(255),
    stav varchar(255),
    uzavreno timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPKStavZpracovani (CYVETO.LanbeVan.PKPokladna, LanbeVan/PKPokladna/cPKStavZpracovani.cs)
create table if not exists dbo.cPKStavZpracovani (
    id uuid primary key default gen_random_uuid(),
    stav integer,
    nazevStavu varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPKDokladDruh (CYVETO.LanbeVan.PKPokladna, LanbeVan/PKPokladna/cPKDokladDruh.cs)
create table if not exists dbo.cPKDokladDruh (
    id uuid primary key default gen_random_uuid(),
    kodDruhu varchar(255),
    popisDruhu varchar(255),
    typDruhu varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPKDoklad (CYVETO.LanbeVan.PKPokladna, LanbeVan/PKPokladna/cPKDoklad.cs)
create table if not exists dbo.cPKDoklad (
    id uuid primary key default gen_random_uuid(),
    cPKPokladna_id uuid,
    cPKObdobi_id uuid,
    cPKDokladDruh_id uuid,
    cUzivatel_id uuid,
    cPKDoklad_id_storno uuid,
    cZamestnanec_id uuid,
    cisloDokladu varchar(255),
    cisloPoDokladu varchar(255),
    datumVystaveni timestamp,
    datumKnihovani timestamp,
    ucelPlatby varchar(1000),
    castkaCelkem numeric(19,4),
    castkaCelkemCM numeric(19,4),
    castkaCelkemBezDph numeric(19,4),
    tisk_jmenoPrijmeni varchar(255),
    tisk_nazevFirmy varchar(255),
    tisk_ICO varchar(255),
    tisk_DIC varchar(255),
    tisk_prilohy varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cMena (CYVETO.LanbeVan.GlobalniCiselniky, LanbeVan/GlobalniCiselniky/cMena.cs)
create table if not exists dbo.cMena (
    id uuid primary key default gen_random_uuid(),
    kod varchar(255),
    nazev varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
-- The currency picker of EDS (004 CiselnikMena, Init("cmena")) reads the table itself and keeps the
-- currencies valid today (AvCiselnik.VratRowFilter: platnostOd, platnostDo).
alter table dbo.cMena add column if not exists platnostOd timestamp;
alter table dbo.cMena add column if not exists platnostDo timestamp;

-- cGcText (CYVETO.LanbeVan.GlobalniCiselniky, LanbeVan/GlobalniCiselniky/cGcText.cs); its loads and
-- the list with module and agenda go through dsp_cGcText_select (sdilenetridy.sql)
create table if not exists dbo.cGcText (
    id uuid primary key default gen_random_uuid(),
    popis varchar(255),
    volitelnyText text,
    modul varchar(255),
    cAgenda_id uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cStredisko (CYVETO.LanbeVan.RegistrZamestnancu, LanbeVan/RegistrZamestnancu/cStredisko.cs)
create table if not exists dbo.cStredisko (
    id uuid primary key default gen_random_uuid(),
    cislo varchar(255),
    nazev varchar(255),
    cAdresa_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cZamestnanec (CYVETO.LanbeVan.RegistrZamestnancu, LanbeVan/RegistrZamestnancu/cZamestnanec.cs)
create table if not exists dbo.cZamestnanec (
    id uuid primary key default gen_random_uuid(),
    osobniCislo varchar(255),
    titulPred varchar(255),
    prijmeni varchar(255),
    jmeno varchar(255),
    titulZa varchar(255),
    cStredisko_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPKOperacePKDokladDruh (CYVETO.LanbeVan.PKPokladna, LanbeVan/PKPokladna/cPKOperacePKDokladDruh.cs)
create table if not exists dbo.cPKOperacePKDokladDruh (
    id uuid primary key default gen_random_uuid(),
    cPKOperace_id uuid,
    cPKDokladDruh_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cUsSklad (CYVETO.LanbeVan.UcetniSklad, LanbeVan/UcetniSklad/cUsSklad.cs)
create table if not exists dbo.cUsSklad (
    id uuid primary key default gen_random_uuid(),
    cisloSkladu varchar(255),
    nazev varchar(255),
    uctovani varchar(255),
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cUsObdobi (CYVETO.LanbeVan.UcetniSklad, LanbeVan/UcetniSklad/cUsObdobi.cs)
create table if not exists dbo.cUsObdobi (
    id uuid primary key default gen_random_uuid(),
    cUsSklad_id uuid,
    obdobi varchar(255),
    stav varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cVsSklad (CYVETO.WinControls.Forms, WinControls/Forms/cVsSklad.cs)
create table if not exists dbo.cVsSklad (
    id uuid primary key default gen_random_uuid(),
    kod varchar(255),
    nazev varchar(255),
    cStredisko_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cFaPrijatyDoklad (CYVETO.LanbeVan.Fakturace, LanbeVan/Fakturace/cFaPrijatyDoklad.cs)
create table if not exists dbo.cFaPrijatyDoklad (
    id uuid primary key default gen_random_uuid(),
    cislo varchar(255),
    kodRealDokladu varchar(255),
    cMena_id uuid,
    cPobocka_id uuid,
    datumVystaveni timestamp,
    datumSplatnosti timestamp,
    datumKurzu timestamp,
    kurz numeric(19,4),
    uhrada numeric(19,4),
    uhradaCM numeric(19,4),
    poznamka varchar(1000),
    cFaPrijatyDokladStav_id uuid,
    ucelPlatby varchar(1000),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cFaVydanyDoklad (CYVETO.LanbeVan.Fakturace, LanbeVan/Fakturace/cFaVydanyDoklad.cs)
create table if not exists dbo.cFaVydanyDoklad (
    id uuid primary key default gen_random_uuid(),
    cislo varchar(255),
    kodRealDokladu varchar(255),
    cMena_id uuid,
    cPobocka_id uuid,
    datumVystaveni timestamp,
    datumSplatnosti timestamp,
    datumKurzu timestamp,
    kurz numeric(19,4),
    uhrada numeric(19,4),
    uhradaCM numeric(19,4),
    poznamka varchar(1000),
    cFaVydanyDokladStav_id uuid,
    cZamestnanec_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPlatba (CYVETO.LanbeVan.StykSBankou, LanbeVan/StykSBankou/cPlatba.cs)
create table if not exists dbo.cPlatba (
    id uuid primary key default gen_random_uuid(),
    cPlatbaStav_id uuid,
    castka numeric(19,4),
    cObject_id uuid,
    cObject_name varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cSmlouva (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cSmlouva.cs)
create table if not exists dbo.cSmlouva (
    id uuid primary key default gen_random_uuid(),
    cislo varchar(255),
    cPobocka_id uuid,
    cZakazka_id uuid,
    cZamestnanec_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cSmlouvaFakturacniEtapa (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cSmlouvaFakturacniEtapa.cs)
create table if not exists dbo.cSmlouvaFakturacniEtapa (
    id uuid primary key default gen_random_uuid(),
    cSmlouva_id uuid,
    castka numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPlatebniKalendar (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cPlatebniKalendar.cs)
create table if not exists dbo.cPlatebniKalendar (
    id uuid primary key default gen_random_uuid(),
    cSmlouva_id uuid,
    cStredisko_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cPlatebniKalendarRadek (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cPlatebniKalendarRadek.cs)
create table if not exists dbo.cPlatebniKalendarRadek (
    id uuid primary key default gen_random_uuid(),
    cPlatebniKalendar_id uuid,
    castka numeric(19,4),
    datumSplatnosti timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cSoObdobi (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cSoObdobi.cs)
create table if not exists dbo.cSoObdobi (
    id uuid primary key default gen_random_uuid(),
    obdobi varchar(255),
    uzavreno timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cObjednavka (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cObjednavka.cs)
create table if not exists dbo.cObjednavka (
    id uuid primary key default gen_random_uuid(),
    cislo varchar(255),
    cPobocka_id uuid,
    cZakazka_id uuid,
    cZamestnanec_id uuid,
    kodStavu varchar(255),
    stavWf varchar(255),
    poznamkaWf varchar(1000),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cObjednavkaRadek (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cObjednavkaRadek.cs)
create table if not exists dbo.cObjednavkaRadek (
    id uuid primary key default gen_random_uuid(),
    cObjednavka_id uuid,
    castka numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cZadanka (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cZadanka.cs)
create table if not exists dbo.cZadanka (
    id uuid primary key default gen_random_uuid(),
    cislo varchar(255),
    cPobocka_id uuid,
    cZakazka_id uuid,
    cZamestnanec_id uuid,
    stavkod varchar(255),
    stavWf varchar(255),
    poznamkaWf varchar(1000),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cZadankaRadek (CYVETO.LanbeVan.SmlouvyAObjednavky, LanbeVan/SmlouvyAObjednavky/cZadankaRadek.cs)
create table if not exists dbo.cZadankaRadek (
    id uuid primary key default gen_random_uuid(),
    cZadanka_id uuid,
    castka numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cWFWorkflow (CYVETO.WinControls.Znackovani, WinControls/Znackovani/cWFWorkflow.cs)
create table if not exists dbo.cWFWorkflow (
    id uuid primary key default gen_random_uuid(),
    cObject_id uuid,
    cObjectName varchar(255),
    cisloDokladu varchar(255),
    stavWf varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cMenovyKurz (CYVETO.Shared.Ciselniky, Shared/Ciselniky/cMenovyKurz.cs)
create table if not exists dbo.cMenovyKurz (
    id uuid primary key default gen_random_uuid(),
    cMena_id uuid,
    cBanka_id uuid,
    typKurzu varchar(255),
    datumKurzu timestamp,
    kurz numeric(19,4),
    devizyNakup numeric(19,4),
    devizyProdej numeric(19,4),
    devizyStred numeric(19,4),
    valutyNakup numeric(19,4),
    valutyProdej numeric(19,4),
    valutyStred numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cBanka (CYVETO.LanbeVan.GlobalniCiselniky, LanbeVan/GlobalniCiselniky/cBanka.cs)
create table if not exists dbo.cBanka (
    id uuid primary key default gen_random_uuid(),
    kodBanky varchar(255),
    nazev varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cDokumentDMS (CYVETO.DMS, DMS/cDokumentDMS.cs)
create table if not exists dbo.cDokumentDMS (
    id uuid primary key default gen_random_uuid(),
    cPisemnost_id uuid,
    cDokumentDMS_id uuid,
    nazev varchar(255),
    typ varchar(255),
    typDokumentu integer,
    dmsID varchar(255),
    deleted varchar(1) not null default 'N',
    vypravit boolean,
    podepsano boolean,
    orazitkovano boolean,
    lastVersion integer not null default 0
);

-- cPisemnost (CYVETO.DMS, DMS/cPisemnost.cs)
create table if not exists dbo.cPisemnost (
    id uuid primary key default gen_random_uuid(),
    vec varchar(255),
    cDokumentDMS_ID uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cParamClient (CYVETO.LanbeVan.SpisovaSluzba, LanbeVan/SpisovaSluzba/cParamClient.cs): one row
create table if not exists dbo.cParamClient (
    id uuid primary key default gen_random_uuid(),
    windows2000PS varchar(255),
    winXPPS varchar(255),
    win7PS varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- ---------------------------------------------------------------------------------------------
-- Tables read as lists only
-- ---------------------------------------------------------------------------------------------

-- Access of a user to a cash desk in a processing state with a document kind
-- (frmPrihlaseniKPokladne reads it through the views below).
create table if not exists dbo.cPokladnaPristup (
    id uuid primary key default gen_random_uuid(),
    cPokladna_id uuid not null,
    cUzivatel_id uuid not null,
    cStavZpracovani_id uuid not null,
    cDruhPoDokladu_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Same for the PK cash desks.
create table if not exists dbo.cPKPokladnaPristup (
    id uuid primary key default gen_random_uuid(),
    cPKPokladna_id uuid not null,
    cUzivatel_id uuid not null,
    cPKStavZpracovani_id uuid not null,
    cPKDokladDruh_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Lines of a PK cash document (UtilityPKPokladna: VAT breakdown by rate).
create table if not exists dbo.cPKDokladRadek (
    id uuid primary key default gen_random_uuid(),
    cPKDoklad_id uuid not null,
    cSazbaDph_id uuid,
    castka numeric(19,4),
    castkaBezDph numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- VAT rates (UtilityPKPokladna, cFaDokladSingl.VratSazbuRadku read sazba by id; cSazbaDPHSingl
-- reads platnost).
create table if not exists dbo.cSazbaDPH (
    id uuid primary key default gen_random_uuid(),
    sazba numeric(5,2) not null,
    platnost varchar(1) default 'P',
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Invoicing period (UtilityPlatebniPredkontace: "stav = '0'" is the open one).
create table if not exists dbo.cFaObdobi (
    id uuid primary key default gen_random_uuid(),
    obdobi varchar(4),
    stav varchar(1),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Document states by letter (cFaDokladSingl.GetIdStavu: table of the document + "Stav"),
-- payment states (cPlatbaSingl.GetCPlatbaStavZPismenka).
create table if not exists dbo.cFaPrijatyDokladStav (
    id uuid primary key default gen_random_uuid(),
    stav varchar(1) not null,
    nazev varchar(100),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cFaVydanyDokladStav (
    id uuid primary key default gen_random_uuid(),
    stav varchar(1) not null,
    nazev varchar(100),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cPlatbaStav (
    id uuid primary key default gen_random_uuid(),
    stav varchar(1) not null,
    nazev varchar(100),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Document lines with their VAT rate (cFaPrijatyDokladSingl / cFaVydanyDokladSingl.VratSazbuRadku).
create table if not exists dbo.cFaPrijatyDokladRadek (
    id uuid primary key default gen_random_uuid(),
    cFaPrijatyDoklad_id uuid not null,
    cSazbaDph_id uuid,
    castka numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cFaVydanyDokladRadek (
    id uuid primary key default gen_random_uuid(),
    cFaVydanyDoklad_id uuid not null,
    cSazbaDph_id uuid,
    castka numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Stock cards of an accounting warehouse (cUsSkladSingl.VratTableKaretKeSkladu).
create table if not exists dbo.cUsKarta (
    id uuid primary key default gen_random_uuid(),
    cUsSklad_id uuid not null,
    nazevZbozi varchar(255),
    pocet numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Stock-takings of an equipment warehouse (cVsInventuraSingl.VratVolneCisloInventuryProSklad).
create table if not exists dbo.cVsInventura (
    id uuid primary key default gen_random_uuid(),
    cVsSklad_id uuid not null,
    rok varchar(4),
    cisloInventury integer,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Access of a user to an equipment warehouse (frmPrihlaseniVsSkladu reads cVsSkladPristupy).
create table if not exists dbo.cVsSkladPristup (
    id uuid primary key default gen_random_uuid(),
    cVsSklad_id uuid not null,
    cUzivatel_id uuid not null,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Documents of an equipment warehouse and the lines of a receipt: VsAktualniPristup.GetNewCislo*
-- takes the next number from the last five characters of the numbers of the warehouse.
create table if not exists dbo.cVsObjednavka (
    id uuid primary key default gen_random_uuid(),
    cVsSklad_id uuid not null,
    cisloObjednavky varchar(50),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cVsVydejka (
    id uuid primary key default gen_random_uuid(),
    cVsSklad_id uuid not null,
    cisloDokladu varchar(50),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cVsOpravnyDoklad (
    id uuid primary key default gen_random_uuid(),
    cVsSklad_id uuid not null,
    cisloDokladu varchar(50),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cVsPrijemka (
    id uuid primary key default gen_random_uuid(),
    cVsSklad_id uuid not null,
    cisloPrijemky varchar(50),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cVsPrijemkaRadek (
    id uuid primary key default gen_random_uuid(),
    cVsPrijemka_id uuid not null,
    cisloRadku integer,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- VAT records (AgEvidenceDPH.SqlNames: DPH_Z): the VAT base and amount a document (cObject_id, an
-- invoice) records, possibly drawn from an advance (cObject_id_Zdroj / cObject_Name_Zdroj); the lines of
-- a document that settle an advance (<document>Object: cObject_id = the advance) and the net total of a
-- document (castkaBezDph) give what of the advance is still unmatched.
create table if not exists dbo.cFaDPHZdroj (
    id uuid primary key default gen_random_uuid(),
    cObject_id uuid,
    typDokladu varchar(10),
    castkaZaklad numeric(19,4),
    castkaDPH numeric(19,4),
    duzp timestamp,
    obdobiDPH varchar(6),
    storno boolean not null default false,
    poznamka varchar(1000),
    cSazbaDPH_id uuid,
    cObject_id_Zdroj uuid,
    cObject_Name_Zdroj varchar(100),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cFaPrijatyDokladObject (
    id uuid primary key default gen_random_uuid(),
    cFaPrijatyDoklad_id uuid not null,
    cObject_id uuid,
    castkaBezDph numeric(19,4),
    castkaDPH numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
create table if not exists dbo.cFaVydanyDokladObject (
    id uuid primary key default gen_random_uuid(),
    cFaVydanyDoklad_id uuid not null,
    cObject_id uuid,
    castkaBezDph numeric(19,4),
    castkaDPH numeric(19,4),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
alter table dbo.cFaPrijatyDoklad add column if not exists castkaBezDph numeric(19,4);
alter table dbo.cFaVydanyDoklad add column if not exists castkaBezDph numeric(19,4);

-- Mandatory payment pre-postings (Utils.ZachovatPovinnouPlatebniPredkontaci): per kind (typ, kod) of a
-- superior document (cObject_name, e.g. cPokladniDoklad), whether a document bound to it keeps its
-- mandatory pre-posting; the first column is read.
create table if not exists dbo.cRoZrusPkInfo (
    zachovat boolean not null default false,
    id uuid primary key default gen_random_uuid(),
    cObject_name varchar(100) not null,
    typ varchar(10),
    kod varchar(50)
);

-- ---------------------------------------------------------------------------------------------
-- Views read as lists
-- ---------------------------------------------------------------------------------------------

-- frmPrihlaseniKPokladne: cash desks of a user, one row per desk and processing state;
-- the key column is PR$cPokladna_id, the where is " cUzivatel_id='...' ".
create or replace view dbo.cPokladnaPristupyDistinct as
select distinct PR.cPokladna_id as PR$cPokladna_id, PR.cStavZpracovani_id, PR.cUzivatel_id,
       P.kodPokladny, P.popisPokladny, S.stav, S.nazevStavu
from dbo.cPokladnaPristup PR
join dbo.cPokladna P on P.id = PR.cPokladna_id and not P.deleted
join dbo.cStavZpracovani S on S.id = PR.cStavZpracovani_id
where not PR.deleted;

-- frmPrihlaseniKPokladne: document kinds of the chosen desk, state and user
-- (where " PR.cPokladna_id='...' and cStavZpracovani_id='...' and PR.cUzivatel_id='...' ").
create or replace view dbo.cPokladnaPristupy as
select PR.id, PR.cPokladna_id, PR.cStavZpracovani_id, PR.cUzivatel_id, PR.cDruhPoDokladu_id,
       D.kodDruhu, D.popisDruhu, D.typDruhu
from dbo.cPokladnaPristup PR
join dbo.cDruhPoDokladu D on D.id = PR.cDruhPoDokladu_id
where not PR.deleted;

-- frmPrihlaseniPKPokladna: PK cash desks of a user (where " cUzivatel_id='...' ").
create or replace view dbo.cPKPokladnaPristupyDistinct as
select distinct HL.cPKPokladna_id, HL.cPKStavZpracovani_id, HL.cUzivatel_id,
       P.kodPokladny, P.popisPokladny, S.stav, S.nazevStavu
from dbo.cPKPokladnaPristup HL
join dbo.cPKPokladna P on P.id = HL.cPKPokladna_id and not P.deleted
join dbo.cPKStavZpracovani S on S.id = HL.cPKStavZpracovani_id
where not HL.deleted;

-- frmPrihlaseniPKPokladna: document kinds
-- (where " HL.cPKPokladna_id='...' and cPKStavZpracovani_id='...' and HL.cUzivatel_id='...' ").
create or replace view dbo.cPKPokladnaPristupyAgenda as
select HL.id, HL.cPKPokladna_id, HL.cPKStavZpracovani_id, HL.cUzivatel_id, HL.cPKDokladDruh_id,
       D.kodDruhu, D.popisDruhu, D.typDruhu
from dbo.cPKPokladnaPristup HL
join dbo.cPKDokladDruh D on D.id = HL.cPKDokladDruh_id
where not HL.deleted;

-- frmPrihlaseniVsSkladu: equipment warehouses of a user (parameter cUzivatel_id).
create or replace view dbo.cVsSkladPristupy as
select VP.id, VP.cVsSklad_id, VP.cUzivatel_id, S.kod, S.nazev
from dbo.cVsSkladPristup VP
join dbo.cVsSklad S on S.id = VP.cVsSklad_id and not S.deleted
where not VP.deleted;

-- CiselnikBanka (bank picker, Init("cCiselnikBanka")): the bank row with the details that
-- frmPodAgendaBankovniUcty shows (sidloBanky, kodSWIFTBIC, zahranicniBanka, address, stat);
-- JenImportKurzu passes importKurzu = true.
alter table dbo.cBanka add column if not exists sidloBanky varchar(255);
alter table dbo.cBanka add column if not exists kodSWIFTBIC varchar(20);
alter table dbo.cBanka add column if not exists zahranicniBanka boolean not null default false;
alter table dbo.cBanka add column if not exists adresaUlice varchar(255);
alter table dbo.cBanka add column if not exists adresaMestoPSC varchar(255);
alter table dbo.cBanka add column if not exists stat varchar(100);
alter table dbo.cBanka add column if not exists importKurzu boolean not null default false;
-- validity: an editable frmPodAgendaBankovniUcty offers only the banks valid today (Aktual)
alter table dbo.cBanka add column if not exists platnostOd timestamp;
alter table dbo.cBanka add column if not exists platnostDo timestamp;

create or replace view dbo.cCiselnikBanka as
select B.id, B.kodBanky, B.nazev, B.sidloBanky, B.kodSWIFTBIC, B.zahranicniBanka, B.adresaUlice,
       B.adresaMestoPSC, B.stat, B.importKurzu, B.platnostOd, B.platnostDo
from dbo.cBanka B
where not B.deleted;

-- Bank accounts of an owner (cBankovniUcty, SQLObjectName cBankovniUcet: idObjektu + cObjectName, e.g. a
-- partner's branch cPobocka). Saved into the table; loaded and counted (ExistHeadAccount) through
-- dsp_cBankovniUcet_select with the bank and currency columns the object keeps read-only (the owner
-- is no project here, so akce_ID stays empty).
create table if not exists dbo.cBankovniUcet (
    id uuid primary key default gen_random_uuid(),
    ucet varchar(50),
    ucetIBAN varchar(50),
    specSymbol varchar(20),
    varSymbol varchar(20),
    hlavniUcet boolean not null default false,
    poznamka varchar(1000),
    cBanka_id uuid,
    cMena_id uuid,
    idObjektu uuid,
    cObjectName varchar(100),
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

create or replace view dbo.cBankovniUcetBanka as
select U.*, B.kodBanky, B.nazev, null::uuid as akce_ID, M.kod as kodMena, B.sidloBanky, B.zahranicniBanka,
       B.kodSWIFTBIC, trim(concat_ws(' ', B.adresaUlice, B.adresaMestoPSC, B.stat)) as adresaBanky
from dbo.cBankovniUcet U
left join dbo.cBanka B on B.id = U.cBanka_id
left join dbo.cMena M on M.id = U.cMena_id;

-- the where text names columns in brackets ([hlavniUcet]=1), which a function has to unwrap itself
create or replace function dbo.dsp_cBankovniUcet_select(id text default null, uid text default null,
    sessionid uuid default null, "where" text default null)
    returns setof dbo.cBankovniUcetBanka
    language plpgsql stable as $$
begin
    return query execute
        'select * from dbo.cBankovniUcetBanka
          where not deleted and (coalesce($1, $2) is null or id::text = lower(coalesce($1, $2)))'
        || coalesce(' and (' || nullif(regexp_replace(dsp_cBankovniUcet_select."where", '\[(\w+)\]', '\1', 'g'), '') || ')', '')
        using dsp_cBankovniUcet_select.id, dsp_cBankovniUcet_select.uid;
end $$;

-- Branches of partners, the owners (cObjectName 'cPobocka') whose codes the duplicate checks name;
-- jednorazovy 'A' marks a one-off partner.
create table if not exists dbo.cPobocka (
    id uuid primary key default gen_random_uuid(),
    kodPobocky varchar(50),
    nazev varchar(255),
    jednorazovy varchar(1) not null default 'N',
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- frmPodAgendaBankovniUcty, an account of a branch: the branches (this one too) that have the same
-- account (number, symbols, bank).
create or replace function dbo.cBankovniUctyDuplicity(ucet text default null, specSymbol text default null,
    varSymbol text default null, cBanka_id uuid default null)
    returns table (cObject_id uuid, kodPobocky varchar, nazev varchar)
    language sql stable as $$
    select U.idObjektu, P.kodPobocky, P.nazev
      from dbo.cBankovniUcet U
      join dbo.cPobocka P on P.id = U.idObjektu and not P.deleted
     where not U.deleted and U.cObjectName = 'cPobocka' and U.ucet = $1
       and coalesce(U.specSymbol, '') = coalesce($2, '') and coalesce(U.varSymbol, '') = coalesce($3, '')
       and U.cBanka_id is not distinct from $4 $$;

-- frmPodAgendaBankovniUcty: the same account of another owner of the same kind whose validity overlaps
-- the one entered (an empty bound is open); kod is the owner's code.
create or replace function dbo.cBankovniUcetDuplicita(ucet text default null, specSymbol text default null,
    varSymbol text default null, cBanka_id uuid default null, cObject_id uuid default null,
    platnostOd timestamp default null, platnostDo timestamp default null, cBankovniUcet_id uuid default null,
    cObjectName text default null)
    returns table (kod varchar, jednorazovy varchar, platnostOd timestamp, platnostDo timestamp)
    language sql stable as $$
    select P.kodPobocky, coalesce(P.jednorazovy, 'N'), U.platnostOd, U.platnostDo
      from dbo.cBankovniUcet U
      left join dbo.cPobocka P on P.id = U.idObjektu and U.cObjectName = 'cPobocka'
     where not U.deleted and U.cObjectName = $9 and U.idObjektu is distinct from $5 and U.id is distinct from $8
       and U.ucet = $1 and coalesce(U.specSymbol, '') = coalesce($2, '') and coalesce(U.varSymbol, '') = coalesce($3, '')
       and U.cBanka_id is not distinct from $4
       and coalesce(U.platnostOd, '-infinity') <= coalesce($7, 'infinity')
       and coalesce(U.platnostDo, 'infinity') >= coalesce($6, '-infinity') $$;

-- Accounting warehouses (cUsSklad: the login's list and count, ClientLoad): deleted ones never;
-- with jenPlatne 0 (the login) also those out of their validity, which the login then warns about,
-- otherwise only the ones valid today. The where text names the table Sklad (Prihlaseni_UsSklad.OverPristup).
create or replace function dbo.dsp_cUsSklad_select(id text default null, uid text default null, sessionid uuid default null,
    "where" text default null, jenPlatne integer default 0)
    returns setof dbo.cUsSklad
    language plpgsql stable as $$
begin
    return query execute
        'select Sklad.* from dbo.cUsSklad Sklad
          where not Sklad.deleted
            and (coalesce($1, $2) is null or Sklad.id::text = lower(coalesce($1, $2)))
            and (coalesce($3, 0) = 0 or current_date between coalesce(Sklad.platnostOd::date, current_date)
                                                         and coalesce(Sklad.platnostDo::date, current_date))'
        || coalesce(' and (' || nullif(dsp_cUsSklad_select."where", '') || ')', '')
        using dsp_cUsSklad_select.id, dsp_cUsSklad_select.uid, dsp_cUsSklad_select.jenPlatne;
end $$;

-- CiselnikMena (currency picker of frmMenovyKurz and frmPodAgendaBankovniUcty, Init("cCiselnikMena")):
-- code, name and the number of units a rate is given for (mnozstvi, shown by frmMenovyKurz).
alter table dbo.cMena add column if not exists mnozstvi integer not null default 1;

create or replace view dbo.cCiselnikMena as
select M.id, M.kod, M.nazev as popis, M.mnozstvi
from dbo.cMena M
where not M.deleted;

-- Rate types of frmMenovyKurz (DropDownSeznam("menovyKurz", "typ"), PrevodniTabulka.menovyKurz.Typ).
insert into dbo.cPrevodniTabulkaZkratky (objekt, polozka, zkratka, nazev)
select 'menovyKurz', 'typ', v.zkratka, v.nazev
  from (values ('D', 'Denní'), ('M', 'Měsíční'), ('R', 'Roční')) v(zkratka, nazev)
 where not exists (select 1 from dbo.cPrevodniTabulkaZkratky p
                    where p.objekt = 'menovyKurz' and p.polozka = 'typ' and p.zkratka = v.zkratka);

-- ---------------------------------------------------------------------------------------------
-- Objects of part 006 that the code of 007 reads (created here only if no other schema has them)
-- ---------------------------------------------------------------------------------------------

-- cParametr (006 CYVETOFramework/cParametr.cs): cParametr.DejHodnotu reads the whole list and looks
-- a value up by id = organizace + modul + key, e.g. 'OOPOMaxValueHlavni', 'OOPKJednoduchyFormular'.
create table if not exists dbo.cParametr (
    id varchar(200) primary key,
    organizace varchar(10),
    modul varchar(10),
    key varchar(150),
    hodnota varchar(1000),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- cAdresa (006 CYVETOFramework/cAdresa.cs): address of a cost centre (cStredisko.cAdresa_id) and the
-- address bound to a cash document (cObject_id = document id, cObject_name 'cPokladna' / 'cPKPokladna').
create table if not exists dbo.cAdresa (
    id uuid primary key default gen_random_uuid(),
    typ varchar(50),
    zakladni boolean,
    ulice varchar(255),
    cisloDomovni varchar(20),
    cisloOrientacni varchar(20),
    castObce varchar(255),
    posta varchar(255),
    okres varchar(255),
    obec varchar(255),
    psc varchar(10),
    cObject_id uuid,
    cObject_name varchar(100),
    cStat_id uuid,
    stat varchar(100),
    druhCislaDomovniho varchar(20),
    cisloEvidencni varchar(20),
    mestskaCast varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Settings of the cash desks that cParametr.DejHodnotu reads (a missing one throws): the processing
-- state from which the desk is transferred to accounting (MaxValueHlavni), the simple print form and,
-- for PK desks, the receipt with its VAT breakdown.
insert into dbo.cParametr (id, organizace, modul, key, hodnota)
select v.organizace || v.modul || v.key, v.organizace, v.modul, v.key, v.hodnota
  from (values ('OO', 'PO', 'MaxValueHlavni', '2'),
               ('OO', 'PO', 'JednoduchyFormular', 'false'),
               ('OO', 'PK', 'MaxValueHlavni', '2'),
               ('OO', 'PK', 'JednoduchyFormular', 'false'),
               ('OO', 'PK', 'CastkyDphFormular', 'true')) v(organizace, modul, key, hodnota)
 where not exists (select 1 from dbo.cParametr p where p.id = v.organizace || v.modul || v.key);

-- Exchange rates (frmMenovyKurz.UpravKurz, CiselnikMenovyKurz3, frmPodAgendaBankovniUcty): the type of
-- the rates looked up (D daily, M monthly, R yearly; module PO has its own key) and the code of the
-- home currency.
insert into dbo.cParametr (id, organizace, modul, key, hodnota)
select v.organizace || v.modul || v.key, v.organizace, v.modul, v.key, v.hodnota
  from (values ('OO', 'GC', 'MenovyKurzTyp', 'D'),
               ('OO', 'PO', 'TypKurzu', 'D'),
               ('OO', 'GC', 'KodDomaciMeny', 'CZK')) v(organizace, modul, key, hodnota)
 where not exists (select 1 from dbo.cParametr p where p.id = v.organizace || v.modul || v.key);

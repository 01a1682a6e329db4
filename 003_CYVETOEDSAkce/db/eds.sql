-- EDS tables (PostgreSQL) for the business objects of parts 002 and 003 that these jobs use:
--   cKodyRadkuSingl.UlozKodyRadku        _eKodyRadku (parent link eKodyRadku_ID)
--   cProjektSingle.UlozData              _eProjekt, _eProjektUcastnik, _eHarmonogram, _eParametr, _eCil,
--                                        _eIndikator, _eBilance, _eBilanceRoky, _ePoznamka; the project
--                                        history reads _eKodyUzemi, _eKodyPravniForma, _eKodyHarmonogram,
--                                        _eKodyRadku, _eKodyUcelovyZnak, _eKodyDruhoveTrideni
--   project locks (AkceZamcenaException) _eProjektZamek (cZamek.JeZamceno, 001 cZamek.cs:30)
--   working year (new cProjekt, budget)  _eGetRok (cIsprofinMain.VratRok)
--   cLimitPrikazSingl.UlozLimitPrikaz    _eLimitPrikaz (unique number), _eLimitPrikazRadek
-- Hard deletes also write cDeletedRecords, which the base schema (008 db/schema.sql) holds.
-- Each table is named after the object's SQLObjectName (the provider runs dsp_<Object>_<verb> on table
-- <Object> in schema dbo); its columns are those the object's ServerLoad/ServerSave read and write, plus
-- id, deleted (SmallHistoricObject) and lastVersion. Names are left unquoted, so PostgreSQL keeps them in
-- lower case and the SQL written in the code (where clauses such as "eKodyRadku_ID = '...'") finds them;
-- DataRow column lookup ignores case. Quoted: "limit" (reserved word) and the index name the limit order
-- save looks for in the error text (cLimitPrikazSingl.cs:47), which must keep its case.
-- The code lists of part 002 (_eKodyRadku and those the history reads) are in 002 db/ciselniky.sql.
-- Run after the base schema (008 db/schema.sql: schema dbo, isnull, cUzivatel, cParametry). Safe to run again.

set client_min_messages = warning;

-- cast('4.3.2024' as datetime) and datediff(day, platnostOd, ...) in the where clauses of
-- cKodyRadkuSingl.UlozKodyRadku (the date text is month first, as SQL Server's us_english reads it;
-- DateStyle MDY is set for the database, so it does not depend on the cluster's locale).
do $$ begin
    execute format('alter database %I set datestyle = %L', current_database(), 'ISO, MDY');
end $$;
-- datediff counts the boundaries crossed from od to az, as SQL Server does.
do $$ begin
    if not exists (select 1 from pg_type t join pg_namespace n on n.oid = t.typnamespace
                   where n.nspname = 'dbo' and t.typname = 'datetime') then
        create domain dbo.datetime as timestamp;
    end if;
end $$;

create or replace function dbo.datediff(jednotka text, od timestamp, az timestamp) returns integer
    language sql immutable as $$
    select case lower(jednotka)
        when 'year' then extract(year from az)::integer - extract(year from od)::integer
        when 'month' then (extract(year from az)::integer - extract(year from od)::integer) * 12
                          + extract(month from az)::integer - extract(month from od)::integer
        else az::date - od::date
    end
$$;

-- isnull(platnostOd, cast('01.01.1900' as datetime)): a domain does not match isnull(anyelement, anyelement)
create or replace function dbo.isnull(timestamp, timestamp) returns timestamp
    language sql immutable as $$ select coalesce($1, $2) $$;

-- EDS setting read by cZamek through cIsprofinMain.NavrhyPovoleny (cParametry.DejHodnotu throws for a
-- missing key): budget proposals are off, as this database holds no proposal tables.
insert into dbo.cParametry (klic, hodnota, systemovy)
select 'PovolitNavrhyRozpoctu', 'false', true
 where not exists (select 1 from dbo.cParametry where klic = 'PovolitNavrhyRozpoctu');

-- Working year (cIsprofinMain.VratRok, VratRokLimitky: GetTable("_eGetRok"), read when a project is
-- created and when its budget rows are prepared): the current year, as VratRok uses without a database.
create or replace view dbo._eGetRok as
    select extract(year from localtimestamp)::int as rok,
        extract(year from localtimestamp)::int as rokLimitky;

-- Project (cProjekt) and its participant (cProjektUcastnik)
create table if not exists dbo._eProjekt (
    id uuid primary key default gen_random_uuid(),
    kodyka_ID uuid,
    typ varchar,
    eKodyPrioritaProjektu_ID uuid,
    eKodyFunkceStatu1u_ID uuid,
    eKodyFunkceStatu_ID uuid,
    eKodyCinnosti_ID uuid,
    cisloZadosti varchar,
    cisloEDS varchar,
    strukturalniFond varchar,
    rok int,
    priorita varchar,
    prioritaII varchar,
    trankap_ID uuid,
    dispBilance varchar,
    tranStredisko_ID uuid,
    nazev varchar,
    typDokumentu varchar,
    ulice varchar,
    cisloEvidencni varchar,
    cisloPopisne varchar,
    cisloOrientacni varchar,
    obec varchar,
    dorucovaciPosta varchar,
    eKodyUzemi_ID uuid,
    linie varchar,
    psc varchar,
    cStat_id uuid,
    formaDotace varchar,
    eKodyOdvetvoveTrideni_ID uuid,
    datumVypracovani timestamp,
    datumZapisu timestamp,
    vypracoval varchar,
    vstupNaZaklade varchar,
    individualni varchar,
    eKodySKP_ID uuid,
    vychoziRokIndikatoru int,
    cilovyRokIndikatoru int,
    cStredisko_ID uuid,
    cMena_id uuid,
    kurzPrijeti numeric,
    kurzPrislibu numeric,
    kurzRozhodnuti numeric,
    kurzVyhodnoceni numeric,
    deMinimis varchar,
    eKodyTypuProjektu_ID uuid,
    zacatek int,
    konec int,
    projektEDS varchar,
    zamklUzivatel_ID uuid,
    evidCis varchar,
    rezervaUni1 uuid,
    cRSPKodyUcel_id uuid,
    rezerva1 varchar,
    rezerva2 varchar,
    eProjektUcastnik_ID uuid,
    kamarad_ID uuid,
    eNavrhRozpoctu_ID uuid,
    stav varchar,
    ptyp varchar,
    deleted boolean default false,
    lastVersion int default 0
);

create table if not exists dbo._eProjektUcastnik (
    id uuid primary key default gen_random_uuid(),
    obchodniJmeno varchar,
    eKodyPravniForma_ID uuid,
    ulice varchar,
    cisloEvidencni varchar,
    cisloPopisne varchar,
    cisloOrientacni varchar,
    psc varchar,
    obec varchar,
    dorucovaciPosta varchar,
    eKodyUzemi_ID uuid,
    cStat_id uuid,
    IC varchar,
    DIC varchar,
    ICZahranici varchar,
    rodneCislo varchar,
    prijmeni varchar,
    jmeno varchar,
    titulPred varchar,
    titulZa varchar,
    cStredisko_ID uuid,
    ucet varchar,
    kodBanky varchar,
    iban varchar,
    swift varchar,
    kontakt varchar,
    kontaktTelefon varchar,
    kontaktFax varchar,
    kontaktEmail varchar,
    statutar varchar,
    statutarFunkce varchar,
    statutarTelefon varchar,
    statutarFax varchar,
    statutarEmail varchar,
    datumZapisu timestamp,
    eProjekt_ID uuid,
    kodyka_id uuid,
    rezervaUni1 uuid,
    rezervaUni2 uuid,
    rezerva1 varchar,
    rezerva2 varchar,
    kamarad_ID uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- Project children (cIsprofinPodAkceCommunication: linked by eProjekt_ID)
create table if not exists dbo._eHarmonogram (
    id uuid primary key default gen_random_uuid(),
    eProjekt_id uuid,
    eKodyHarmonogram_id uuid,
    poradoveCislo int,
    datumZahajeni timestamp,
    datumUkonceni timestamp,
    zavaznostDatumZahajeni varchar,
    zavaznostDatumUkonceni varchar,
    poznamka varchar,
    kamarad_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eHarmonogram_eProjekt_id on dbo._eHarmonogram (eProjekt_id);

create table if not exists dbo._eParametr (
    id uuid primary key default gen_random_uuid(),
    eProjekt_ID uuid,
    cislo varchar,
    poradoveCislo int,
    parametr varchar,
    jednotka varchar,
    hodnota numeric,
    zavaznost varchar,
    minHodnota numeric,
    maxHodnota numeric,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eParametr_eProjekt_ID on dbo._eParametr (eProjekt_ID);

create table if not exists dbo._eCil (
    id uuid primary key default gen_random_uuid(),
    eProjekt_ID uuid,
    poradoveCislo int,
    cil varchar,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eCil_eProjekt_ID on dbo._eCil (eProjekt_ID);

create table if not exists dbo._eIndikator (
    id uuid primary key default gen_random_uuid(),
    eProjekt_ID uuid,
    cislo varchar,
    poradoveCislo int,
    indikator varchar,
    typIndikatoru varchar,
    zdroj varchar,
    jednotka varchar,
    vychoziHodnota numeric,
    cilovaHodnota numeric,
    zavaznost varchar,
    minHodnota numeric,
    maxHodnota numeric,
    datumCile timestamp,
    jednotkovaCena numeric,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eIndikator_eProjekt_ID on dbo._eIndikator (eProjekt_ID);

-- Budget rows (cBilance) and their yearly amounts (cBilanceRoky, linked by eBilance_ID)
create table if not exists dbo._eBilance (
    id uuid primary key default gen_random_uuid(),
    eProjekt_ID uuid,
    eKodyRadku_ID uuid,
    eKodyUcelovyZnak_ID uuid,
    eKodyDruhoveTrideni_ID uuid,
    nnpv varchar,
    spolufinancovani varchar,
    skutecnostProjektu numeric,
    prevodDoAgregace numeric,
    odvodDoSR numeric,
    zavaznost varchar,
    minHodnota numeric,
    maxHodnota numeric,
    min int,
    max int,
    datzap timestamp,
    poznamka varchar,
    kamarad_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eBilance_eProjekt_ID on dbo._eBilance (eProjekt_ID);

create table if not exists dbo._eBilanceRoky (
    id uuid primary key default gen_random_uuid(),
    eBilance_ID uuid,
    rok int,
    schvaleny numeric,
    upraveny numeric,
    dokumentace numeric,
    castka numeric,
    skutecnost numeric,
    rezerva1 numeric,
    rezerva2 numeric,
    kamarad_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eBilanceRoky_eBilance_ID on dbo._eBilanceRoky (eBilance_ID);

create table if not exists dbo._ePoznamka (
    id uuid primary key default gen_random_uuid(),
    eProjekt_ID uuid,
    poradoveCislo int,
    poznamka varchar,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__ePoznamka_eProjekt_ID on dbo._ePoznamka (eProjekt_ID);

-- Budget proposals (006 PrevodniTabulka.isp_NavrhRozpoctu: stav N = current, P/S/Z = closed); a project in
-- one points at it by eNavrhRozpoctu_ID (cProjekt.PridejDoNavrhu).
create table if not exists dbo.isp_NavrhRozpoctu (
    id uuid primary key default gen_random_uuid(),
    cislo varchar,
    stav varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- Project lock as cZamek reads it: one row per project with the locking user (zamklUzivatel_ID, login),
-- cisloEDS and the number of the budget proposal the project is in (cislo). login and cislo are '' rather
-- than null, as cZamek compares them with "".
create or replace view dbo._eProjektZamek as
    select p.id as eProjekt_ID,
        p.zamklUzivatel_ID,
        coalesce(u.login, '')::varchar as login,
        p.cisloEDS,
        coalesce(n.cislo, '')::varchar as cislo
    from dbo._eProjekt p
    left join dbo.cUzivatel u on u.id = p.zamklUzivatel_ID
    left join dbo.isp_NavrhRozpoctu n on n.id = p.eNavrhRozpoctu_ID;

-- Centres (cStredisko, as 007 db/pokladna.sql describes it; this file runs first): the EDS centre pickers
-- (004 ciselnikStrediskoEDS) keep valid rows (platnostOd, platnostDo) and the project panel narrows them to
-- the chosen chapter (kodykaVazba_id); cProjektSingle.UlozDataZWebu looks a chapter's centre up by
-- isp_kodyKa_id. The chapter is one column, read under both names.
create table if not exists dbo.cStredisko (
    id uuid primary key default gen_random_uuid(),
    cislo varchar(255),
    nazev varchar(255),
    cAdresa_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);
alter table dbo.cStredisko add column if not exists isp_kodyKa_id uuid;
alter table dbo.cStredisko add column if not exists kodykaVazba_id uuid generated always as (isp_kodyKa_id) stored;
alter table dbo.cStredisko add column if not exists platnostOd timestamp;
alter table dbo.cStredisko add column if not exists platnostDo timestamp;

-- A project's schedule as its tab and the control documentation read it (_eHarmonogramGrid: filtered by
-- eProjekt_ID or by the schedule code, alias K).
create or replace view dbo._eHarmonogramGrid as
    select h.id, h.eProjekt_id, h.eKodyHarmonogram_id, k.kodRadku, k.popisRadku, h.poradoveCislo,
        h.datumZahajeni, h.datumUkonceni, h.zavaznostDatumZahajeni, h.zavaznostDatumUkonceni, h.poznamka, h.lastVersion
    from dbo._eHarmonogram h
    left join dbo._eKodyHarmonogram k on k.id = h.eKodyHarmonogram_id
    where not h.deleted;

-- A project's budget for its grid (cBilanceGridSingle.NactiData): the budget lines of a project or one line
-- (invest: I for an investment row code, typRadku, else N; SR and charakter of the row code; kodRadkuKonciB
-- A when the code ends in B), then their years. Two results, as cursors (the data provider reads them).
create or replace function dbo._eBilanceGridRW(eProjekt_ID text default null, eBilance_ID text default null)
    returns setof refcursor
    language plpgsql as $$
declare
    bilance refcursor;
    roky refcursor;
begin
    open bilance for
        select b.id, case when r.typRadku = 'I' then 'I' else 'N' end as invest, b.eKodyRadku_ID,
            b.eKodyDruhoveTrideni_ID, b.eKodyUcelovyZnak_ID, b.spolufinancovani, r.sr, r.charakter,
            case when r.kodRadku like '%B' then 'A' else 'N' end as kodRadkuKonciB,
            coalesce(b.skutecnostProjektu, 0) as skutecnostProjektu, b.prevodDoAgregace, b.odvodDoSR, b.nnpv,
            b.zavaznost, b.minHodnota, b.maxHodnota, b.lastVersion
        from dbo._eBilance b
        left join dbo._eKodyRadku r on r.id = b.eKodyRadku_ID
        where not b.deleted
          and (b.eProjekt_ID::text = lower(_eBilanceGridRW.eProjekt_ID) or b.id::text = lower(_eBilanceGridRW.eBilance_ID));
    return next bilance;
    open roky for
        select y.id, y.eBilance_ID, y.rok, coalesce(y.skutecnost, 0) as skutecnost, coalesce(y.castka, 0) as castka,
            y.schvaleny, y.upraveny, y.dokumentace, y.lastVersion
        from dbo._eBilanceRoky y
        join dbo._eBilance b on b.id = y.eBilance_ID
        where not y.deleted and not b.deleted
          and (b.eProjekt_ID::text = lower(_eBilanceGridRW.eProjekt_ID) or b.id::text = lower(_eBilanceGridRW.eBilance_ID));
    return next roky;
end $$;

-- What keeps a project from being made void (cProjektSingle.MohuZneplatnit): its recorded actual spending
-- (kodRadku, rok, skutecnost), then the limit orders issued for its EDS number that are not zeroed
-- (limitLong, rok, castka). Two results, as cursors.
create or replace function dbo._eProjektKontrolaPredN(eProjekt_id text default null)
    returns setof refcursor
    language plpgsql as $$
declare
    skutecnost refcursor;
    limitky refcursor;
begin
    open skutecnost for
        select r.kodRadku, y.rok, y.skutecnost
        from dbo._eBilanceRoky y
        join dbo._eBilance b on b.id = y.eBilance_ID
        left join dbo._eKodyRadku r on r.id = b.eKodyRadku_ID
        where b.eProjekt_ID::text = lower(_eProjektKontrolaPredN.eProjekt_id)
          and not b.deleted and not y.deleted and coalesce(y.skutecnost, 0) <> 0
        order by r.kodRadku, y.rok;
    return next skutecnost;
    open limitky for
        select l.cisloJednaci as limitLong, l.rok, sum(r.castka) as castka
        from dbo._eLimitPrikaz l
        join dbo._eLimitPrikazRadek r on r.eLimitPrikaz_id = l.id and not r.deleted
        join dbo._eProjekt p on p.cisloEDS = l.cisloEDS
        where p.id::text = lower(_eProjektKontrolaPredN.eProjekt_id) and not l.deleted
        group by l.cisloJednaci, l.rok
        having coalesce(sum(r.castka), 0) <> 0;
    return next limitky;
end $$;

-- Limit order (cLimitPrikaz) and its lines (cLimitPrikazRadek, linked by eLimitPrikaz_id)
create table if not exists dbo._eLimitPrikaz (
    id uuid primary key default gen_random_uuid(),
    cisloJednaci varchar,
    poradi int,
    rok int,
    cisloEDS varchar,
    nazevProjektu varchar,
    naVrubKodBanky varchar,
    naVrubNazevBanky varchar,
    naVrubBankovniUcet varchar,
    obchodniJmeno varchar,
    ic varchar,
    dic varchar,
    jmeno varchar,
    prijmeni varchar,
    ucastnikTitulPred varchar,
    ucastnikTitulZa varchar,
    rodneCislo varchar,
    icZahranici varchar,
    prijemceKodBanky varchar,
    prijemceNazevBanky varchar,
    prijemceBankovniUcet varchar,
    prijemceIban varchar,
    prijemceSwift varchar,
    variabilniSymbol varchar,
    konstantniSymbol varchar,
    specifickySymbol varchar,
    stavZablokovani boolean,
    ulice varchar,
    cisloPopisne varchar,
    cisloEvidencni varchar,
    cisloOrientacni varchar,
    obec varchar,
    dorucovaciPosta varchar,
    psc varchar,
    stat varchar,
    kontaktUcastnika varchar,
    telefonUcastnika varchar,
    emailUcastnika varchar,
    statutarUcastnika varchar,
    vypracoval varchar,
    vypracovalTelefon varchar,
    vypracovalEmail varchar,
    utvar varchar,
    poskytovatel varchar,
    schvalil varchar,
    schvalilFunkce varchar,
    datumSchvaleniRD timestamp,
    datumUlozeni timestamp,
    datumSchvaleni timestamp,
    poznamkaPokynySpravce varchar,
    "limit" boolean,
    eProjekt_id uuid,
    eKodyFunkceStatu_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);
-- One reference number per EDS number; a duplicate is reported as "Zadaný kód čísla jednacího již existuje."
create unique index if not exists "IX_UNQ_isp_eLimitPrikaz$cisloEDS$cisloJednaci" on dbo._eLimitPrikaz (cisloEDS, cisloJednaci);

create table if not exists dbo._eLimitPrikazRadek (
    id uuid primary key default gen_random_uuid(),
    eLimitPrikaz_id uuid,
    kodRadku varchar,
    nazevRadku varchar,
    kodZdrojFin varchar,
    nazevZdrojFin varchar,
    formRadku varchar,
    rpd varchar,
    spolufinancovani varchar,
    ucelovyZnak varchar,
    castka numeric,
    cerpatDo timestamp,
    uvolneno numeric,
    celkem numeric,
    uvolnenoLimitPrikaz numeric,
    poznamka varchar,
    poradiCerpani int,
    eKodyRadku_id uuid,
    eRidiciDokumentaceBilance_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eLimitPrikazRadek_eLimitPrikaz_id on dbo._eLimitPrikazRadek (eLimitPrikaz_id);

-- =============================================================================================
-- Control documentation of a project (cRidiciDokumentaceSingl: UlozRidiciDokumentaci saves the
-- document with its parts, OpravDatumSchvaleni its approval date; a document valid for evaluation
-- (platnyProVyhodnoceni) makes the others of the project invalid and carries its amounts into the
-- project's budget) and the information letters (cInformacniDopis). Each part is linked to its document
-- by eRidiciDokumentace_id.
-- =============================================================================================
-- cRidiciDokumentace
create table if not exists dbo._eRidiciDokumentace (
    id uuid primary key default gen_random_uuid(),
    cisloJednaci varchar,
    datumSchvaleni timestamp,
    datumUlozeni timestamp,
    podminky varchar,
    poradi int,
    poskytovatel varchar,
    rok int,
    rozhodnutiHodnoceni varchar,
    schvalil varchar,
    schvalilFunkce varchar,
    typRD varchar,
    typRDNazev varchar,
    vypracovalUtvar varchar,
    vypracoval varchar,
    vypracovalEmail varchar,
    vypracovalTelefon varchar,
    platnyProVyhodnoceni boolean,
    typFinancovani varchar,
    tiskPodminky boolean,
    cStredisko_id uuid,
    eKodyPoskytovatel_id uuid,
    eKodyTypuProjektu_id uuid,
    eProjekt_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cRidiciDokumentaceIdentifikace
create table if not exists dbo._eRidiciDokumentaceIdentifikace (
    id uuid primary key default gen_random_uuid(),
    identifikacniCisloEDS varchar,
    identifikacniCisloSF varchar,
    kapitola varchar,
    vykonovaStruktura varchar,
    nazevProjektu varchar,
    formaFinancovani varchar,
    stredisko varchar,
    kodPriorityProjektu varchar,
    prioritaSpravceI varchar,
    prioritaSpravceII varchar,
    ucastnikNazev varchar,
    ucastnikObchodniJmeno varchar,
    ucastnikJmeno varchar,
    ucastnikPrijmeni varchar,
    ucastnikTitulPred varchar,
    ucastnikTitulZa varchar,
    ucastnikStat varchar,
    ucastnikUlice varchar,
    ucastnikCisPopis varchar,
    ucastnikCisEvid varchar,
    ucastnikCisOri varchar,
    ucastnikPSC varchar,
    ucastnikObec varchar,
    ucastnikDorucPosta varchar,
    ucastnikOkresLAU varchar,
    ucastnikOkresLAUNazev varchar,
    ic varchar,
    dic varchar,
    rc varchar,
    icZahranici varchar,
    pravniForma varchar,
    cisloUctu varchar,
    kodBanky varchar,
    iban varchar,
    swift varchar,
    kontakt varchar,
    kontaktTel varchar,
    kontaktFax varchar,
    kontaktEmail varchar,
    statutar varchar,
    statutarTel varchar,
    statutarFax varchar,
    statutarEmail varchar,
    statutarFunkce varchar,
    realizaceCisEvid varchar,
    realizaceCisOri varchar,
    realizaceCisPopis varchar,
    realizacePSC varchar,
    realizaceObec varchar,
    realizaceDorucPosta varchar,
    realizaceUlice varchar,
    realizaceStat varchar,
    realizaceLinie varchar,
    alokaceOkresLau varchar,
    okresLauNazev varchar,
    ksd varchar,
    prilohy varchar,
    bilanceZobrazeni varchar,
    paragraf varchar,
    zapsalDoSystemu varchar,
    datumZapisu timestamp,
    zapsanoNaZaklade varchar,
    eRidiciDokumentace_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cRidiciDokumentaceCil
create table if not exists dbo._eRidiciDokumentaceCil (
    id uuid primary key default gen_random_uuid(),
    cil varchar,
    splnen varchar,
    eRidiciDokumentace_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cRidiciDokumentaceIndikator
create table if not exists dbo._eRidiciDokumentaceIndikator (
    id uuid primary key default gen_random_uuid(),
    kodRadku varchar,
    indikatorNazev varchar,
    indikatorTyp varchar,
    mernaJednotka varchar,
    zdroj varchar,
    vychoziHodnota numeric,
    cilovaHodnota numeric,
    datumCiloveHodnoty timestamp,
    eRidiciDokumentace_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cRidiciDokumentaceParametr
create table if not exists dbo._eRidiciDokumentaceParametr (
    id uuid primary key default gen_random_uuid(),
    parametrNazev varchar,
    mernaJednotka varchar,
    mernaJednotkaSkutecne varchar,
    hodnota numeric,
    hodnotaSkutecne numeric,
    zavaznost varchar,
    minHodnota numeric,
    maxHodnota numeric,
    hodnotaVyhovuje varchar,
    mernaJednotkaVyhovuje varchar,
    poradoveCislo int,
    eRidiciDokumentace_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cRidiciDokumentaceTerminy
create table if not exists dbo._eRidiciDokumentaceTerminy (
    id uuid primary key default gen_random_uuid(),
    zahajeni timestamp,
    zahajeniSkutecne timestamp,
    zahajeniZavaznost varchar,
    zahajeniVyhovuje varchar,
    dokonceni timestamp,
    dokonceniSkutecne timestamp,
    dokonceniZavaznost varchar,
    dokonceniVyhovuje varchar,
    kodHarmonogram varchar,
    popisHarmonogram varchar,
    eRidiciDokumentace_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cRidiciDokumentaceBilance
create table if not exists dbo._eRidiciDokumentaceBilance (
    id uuid primary key default gen_random_uuid(),
    kodRadku varchar,
    nazevRadku varchar,
    rok int,
    castkaPredR_1 numeric,
    castkaPredR_1Skutecne numeric,
    castkaPredR_1Vyhovuje varchar,
    castkaR_1 numeric,
    castkaR_1Skutecne numeric,
    castkaR_1Vyhovuje varchar,
    castkaR numeric,
    castkaSkutecnostR numeric,
    castkaRSkutecne numeric,
    castkaRVyhovuje varchar,
    castkaR1 numeric,
    castkaR1Skutecne numeric,
    castkaR1Vyhovuje varchar,
    castkaR2 numeric,
    castkaR3 numeric,
    castkaR4 numeric,
    castkaR5 numeric,
    castkaPoR3 numeric,
    castkaPoR5 numeric,
    castkaPoR1 numeric,
    castkaPoR1Skutecne numeric,
    castkaPoR1Vyhovuje varchar,
    castkaCelkem numeric,
    castkaCelkemSkutecne numeric,
    castkaCelkemVyhovuje varchar,
    zavaznost varchar,
    minHodnota numeric,
    maxHodnota numeric,
    rpd varchar,
    ucelovyZnak varchar,
    spolufinancovani varchar,
    mena varchar,
    kurz numeric,
    zobrazeniVKc varchar,
    eRidiciDokumentace_id uuid,
    eKodyRadku_id uuid,
    eBilance_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cRidiciDokumentaceSouhlasMF
create table if not exists dbo._eRidiciDokumentaceSouhlasMF (
    id uuid primary key default gen_random_uuid(),
    cisloMF varchar,
    pozadavek varchar,
    datumSchvaleni timestamp,
    poskytovatel varchar,
    schvalil varchar,
    schvalilFunkce varchar,
    vypracoval varchar,
    vypracovalTelefon varchar,
    vypracovalUtvar varchar,
    vypracovalEmail varchar,
    eRidiciDokumentace_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cInformacniDopis
create table if not exists dbo._eInformacniDopis (
    id uuid primary key default gen_random_uuid(),
    poskytovatel varchar,
    datum timestamp,
    cisloJednaci varchar,
    rok int,
    ucastnik varchar,
    titul varchar,
    projekt varchar,
    identifikacniCislo varchar,
    castka numeric,
    datumPodkladu timestamp,
    podpis varchar,
    eRidiciDokumentace_id uuid,
    eKodyFunkceStatu_id_Titul uuid,
    eKodyFunkceStatu_id_Subtitul uuid,
    eProjekt_id uuid,
    eProjektUcastnik_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- The project's yearly budget amounts as cRidiciDokumentaceSingl compares them with the document: the
-- row code, the item (kodPolozky of _eKodyDruhoveTrideni, the document's rpd) and co-financing make the key,
-- rok picks the document's column; dokumentace is 0 where not filled in.
create or replace view dbo._eBilanceRokyRidiciDokumentace as
    select r.id, b.eProjekt_ID, r.eBilance_ID, b.eKodyRadku_ID, d.kodPolozky, b.spolufinancovani, r.rok,
        coalesce(r.dokumentace, 0) as dokumentace
    from dbo._eBilanceRoky r
    join dbo._eBilance b on b.id = r.eBilance_ID
    left join dbo._eKodyDruhoveTrideni d on d.id = b.eKodyDruhoveTrideni_ID
    where not r.deleted and not b.deleted;

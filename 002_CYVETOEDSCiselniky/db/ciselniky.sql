-- EDS code lists (part 002, PostgreSQL): a table per business class, named after its SQLObjectName, with
-- the columns its ServerLoad/ServerSave read and write, plus id, deleted (SmallHistoricObject) and
-- lastVersion; columns a class only shows (it marks them read-only in SetReadonlyColumns) are plain columns.
-- After them the pickers' views "<SQLObjectName>DD" (004 src/Ciselniky: ciselnikPredek adds the postfix DD),
-- with the columns the pickers and the project panel (005 ProjektPanel) read. A picker keeps only valid
-- rows (AvCiselnik.VratRowFilter: platnost = 'P'); the tree pickers read the parent column, proStrom or
-- doStromu (text), ikona (index into their icon list) and vybratelny (only leaves can be picked).
-- Last the years of the yearly code lists, their copy to another year and the spending limits' select.
-- Names are left unquoted, so PostgreSQL keeps them in lower case and the code's SQL finds them.
-- Run after the base schema (008 db/schema.sql). Safe to run again.

set client_min_messages = warning;

-- 'P' while a row is valid today, else 'N' (the pickers' column platnost)
create or replace function dbo.platnostKodu(od timestamp, az timestamp) returns varchar
    language sql stable as $$
    select case when coalesce(od, '-infinity') <= localtimestamp and coalesce(az, 'infinity') >= current_date
                then 'P' else 'N' end::varchar
$$;

-- ---------------------------------------------------------------------------------------------
-- Code lists the project panel picks from
-- ---------------------------------------------------------------------------------------------
-- Chapters (cKodKa) and the chapters given to a user (cKapitolyUzivatel)
create table if not exists dbo._KodyKa (
    id uuid primary key default gen_random_uuid(),
    kod_ka varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

create table if not exists dbo.isp_kapitolyUzivatel (
    id uuid primary key default gen_random_uuid(),
    kodyka_id uuid,
    cUzivatel_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);
create unique index if not exists "IX_UNQ_isp_kapitolyUzivatel$cUzivatel_id$kodyka_id"
    on dbo.isp_kapitolyUzivatel (cUzivatel_id, kodyka_id);

-- State functions (cKodyFunkceStatu, a tree: eKodyFunkceStatu_ID is the parent; urovenHierarchie is
-- only read, the picker's view counts it)
create table if not exists dbo._eKodyFunkceStatu (
    id uuid primary key default gen_random_uuid(),
    kod varchar,
    charakter varchar,
    popis varchar,
    cilVlady varchar,
    zavaznost varchar,
    prurezovy varchar,
    profilujici varchar,
    pouzitiUkazatele varchar,
    identifikacniUdaje varchar,
    bilance varchar,
    indikatory varchar,
    parametry varchar,
    harmonogram varchar,
    gesceKapitola_ID uuid,
    druh varchar,
    druh_ID uuid,
    eKodyCinnost_ID uuid,
    typ varchar,
    eKodyPoskytovatel_ID uuid,
    "limit" varchar,
    eKodyFunkceStatu_ID uuid,
    urovenHierarchie int,
    platnostOd timestamp,
    platnostDo timestamp,
    doplnkoveInformace varchar,
    schvalenoVladou varchar,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eKodyFunkceStatu_eKodyFunkceStatu_ID on dbo._eKodyFunkceStatu (eKodyFunkceStatu_ID);
-- the user who locked the programme (001 _eProgramZamek); no class writes it
alter table dbo._eKodyFunkceStatu add column if not exists zamklUzivatel_ID uuid;

-- Performance structure (cVsKodyCinnost, a tree: eKodyCinnost_ID is the parent)
create table if not exists dbo._eKodyCinnost (
    id uuid primary key default gen_random_uuid(),
    kod varchar,
    charakter varchar,
    popis varchar,
    cilVlady varchar,
    zavaznost varchar,
    prurezovy varchar,
    profilujici varchar,
    identifikacniUdaje varchar,
    bilance varchar,
    indikatory varchar,
    parametry varchar,
    harmonogram varchar,
    gesceKapitola_ID uuid,
    druh varchar,
    druh_ID uuid,
    eKodyCinnost_ID uuid,
    urovenHierarchie int,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- Project types (cKodyTypuProjektu; urcenoPro: the application the type is for, E = EDS, S = SMVS) and
-- the allowed changes of type (cKodyTypuProjektuVazba, pred -> post; the codes, descriptions and
-- urcenoPro of both ends are only shown)
create table if not exists dbo._eKodyTypuProjektu (
    id uuid primary key default gen_random_uuid(),
    kodTypProjektu varchar,
    popis varchar,
    dotace varchar,
    uzivatelsky boolean,
    limitka boolean,
    prikaz boolean,
    statniRozpocet varchar,
    urcenoPro varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

create table if not exists dbo._eKodyTypuProjektuVazba (
    id uuid primary key default gen_random_uuid(),
    eKodyTypuProjektu_ID_pred uuid,
    eKodyTypuProjektu_ID_post uuid,
    kod_typProjektu_pred varchar,
    popis_pred varchar,
    kod_typProjektu_post varchar,
    popis_post varchar,
    urcenoPro_pred varchar,
    urcenoPro_post varchar,
    urcenoPro_pred_long varchar,
    urcenoPro_post_long varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- Project priorities (cKodyPrioritaProjektu)
create table if not exists dbo._eKodyPrioritaProjektu (
    id uuid primary key default gen_random_uuid(),
    kodPrioritaProjektu varchar,
    popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- Purposes of the budget (project's cRSPKodyUcel_id; 004 CiselnikKodyUcel shows the chapter too)
create table if not exists dbo._eRSPKodyUcel (
    id uuid primary key default gen_random_uuid(),
    kod varchar,
    nazev varchar,
    kodyka_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- Territory (cKodyUzemi, a tree: eKodyUzemi_ID is the parent)
create table if not exists dbo._eKodyUzemi (
    id uuid primary key default gen_random_uuid(),
    kodUzemi varchar,
    nazev varchar,
    uroven int,
    eKodyUzemi_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- Post codes (cPSC)
create table if not exists dbo._ePSC (
    id uuid primary key default gen_random_uuid(),
    psc varchar,
    obec varchar,
    posta varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- Classification of production (cKodyKSD, a tree: eKodySKP_id is the parent)
create table if not exists dbo._eKodySKP (
    id uuid primary key default gen_random_uuid(),
    klasifikace varchar,
    kod varchar,
    nazev varchar,
    uroven varchar,
    eKodySKP_id uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- Sector classification by year (cKodyOdvetvoveTrideni, a tree: eKodyOdvetvoveTrideni_id is the parent)
create table if not exists dbo._eKodyOdvetvoveTrideni (
    id uuid primary key default gen_random_uuid(),
    kodOdvetvi varchar,
    nazevOdvetvi varchar,
    uroven varchar,
    rok int,
    eKodyOdvetvoveTrideni_id uuid,
    eKodySystemovyRok_id uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- ---------------------------------------------------------------------------------------------
-- The other code lists of part 002 (each table under the class that names it)
-- ---------------------------------------------------------------------------------------------
-- cKodFp
create table if not exists dbo._KodyFp (
    id uuid primary key default gen_random_uuid(),
    kod_fp varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodDm
create table if not exists dbo._KodyDm (
    id uuid primary key default gen_random_uuid(),
    kod_dm varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodFu
create table if not exists dbo._KodyFu (
    id uuid primary key default gen_random_uuid(),
    kod_fu varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodKo
create table if not exists dbo._KodyKo (
    id uuid primary key default gen_random_uuid(),
    kod_ko varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodNf
create table if not exists dbo._KodyNf (
    id uuid primary key default gen_random_uuid(),
    kod_nf varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodNp
create table if not exists dbo._KodyNp (
    id uuid primary key default gen_random_uuid(),
    kod_np varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodOrg
create table if not exists dbo._KodyOrg (
    id uuid primary key default gen_random_uuid(),
    kod_org varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodRpd
create table if not exists dbo._KodyRpd (
    id uuid primary key default gen_random_uuid(),
    kod_rpd varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodRpf
create table if not exists dbo._KodyRpf (
    id uuid primary key default gen_random_uuid(),
    kod_rpf varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodSkp
create table if not exists dbo._KodySkp (
    id uuid primary key default gen_random_uuid(),
    kod_skp varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodVp
create table if not exists dbo._KodyVp (
    id uuid primary key default gen_random_uuid(),
    kod_vp varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    popis varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodPg
create table if not exists dbo._KodyPg (
    id uuid primary key default gen_random_uuid(),
    kodyKa_ID uuid,
    kod_pg varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodPgn
create table if not exists dbo._KodyPgn (
    id uuid primary key default gen_random_uuid(),
    kod_ka varchar,
    kod_pg varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodParametr
create table if not exists dbo._kodyParametr (
    id uuid primary key default gen_random_uuid(),
    kodyPg_ID uuid,
    kod_parametr varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodRa
create table if not exists dbo._KodyRa (
    id uuid primary key default gen_random_uuid(),
    kod_ra varchar,
    popis varchar,
    plny_popis varchar,
    kodyRpd_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    charakter varchar,
    sr varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodRaCleneni
create table if not exists dbo._KodyRaCleneni (
    id uuid primary key default gen_random_uuid(),
    kod_raCleneni varchar,
    popis varchar,
    charakter varchar,
    kodyRaCleneni_ID uuid,
    kodyra_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodRaCleneniRok
create table if not exists dbo._KodyRaCleneniRok (
    id uuid primary key default gen_random_uuid(),
    kodyRaCleneni_ID uuid,
    cRozSeskupeni_id uuid,
    cUcetniRok_id uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodForm
create table if not exists dbo._KodyForm (
    id uuid primary key default gen_random_uuid(),
    form varchar,
    nazev varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodVazba
create table if not exists dbo._KodyVazba (
    id uuid primary key default gen_random_uuid(),
    kodyRa_ID uuid,
    form_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodEvidence
create table if not exists dbo._kodyEvidence (
    id uuid primary key default gen_random_uuid(),
    kod_evidence varchar,
    popis varchar,
    textCisla varchar,
    formular varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodFinancovani
create table if not exists dbo._kodyFinancovani (
    id uuid primary key default gen_random_uuid(),
    kod_financovani varchar,
    popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodFormaUcasti
create table if not exists dbo._kodyFormaUcasti (
    id uuid primary key default gen_random_uuid(),
    kod_formaUcasti varchar,
    popis varchar,
    plny_popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodOrgZarazeni
create table if not exists dbo._kodyOrgZarazeni (
    id uuid primary key default gen_random_uuid(),
    kod_orgZarazeni varchar,
    popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodUzivatelOrgZarazeni
create table if not exists dbo._uzivatelOrgZarazeni (
    id uuid primary key default gen_random_uuid(),
    cUzivatel_id uuid,
    kodyOrgZarazeni_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodPravniForma
create table if not exists dbo._kodyPravniForma (
    id uuid primary key default gen_random_uuid(),
    kod_pravniForma varchar,
    popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodSektorAlokace
create table if not exists dbo._kodySektorAlokace (
    id uuid primary key default gen_random_uuid(),
    kod_sektorAlokace varchar,
    popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodZamereniAkce
create table if not exists dbo._kodyZamereni (
    id uuid primary key default gen_random_uuid(),
    kod_zamereni varchar,
    popis varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodHarmonogram
create table if not exists dbo._kodyHarmonogram (
    id uuid primary key default gen_random_uuid(),
    kod_harmonogram varchar,
    popis varchar,
    kodyOrgZarazeni_id uuid,
    aplikace boolean,
    opakovatelnost boolean,
    platnostOd timestamp,
    platnostDo timestamp,
    zpracovatel varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodStavAkce
create table if not exists dbo._kodyStavAkce (
    id uuid primary key default gen_random_uuid(),
    kod_stavAkce varchar,
    popis varchar,
    uzivatelsky boolean,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodStavAkcePod
create table if not exists dbo._kodyStavAkceVazba (
    id uuid primary key default gen_random_uuid(),
    kodyStavAkce_pred_ID uuid,
    kodyStavAkce_post_ID uuid,
    kod1 varchar,
    kod2 varchar,
    popis1 varchar,
    popis2 varchar,
    DUMMY varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodVstupniData
create table if not exists dbo._kodyVstupniData (
    id uuid primary key default gen_random_uuid(),
    kod_vstupniData varchar,
    popis varchar,
    kodyStavAkce_ID uuid,
    implicitni boolean,
    lhuta int,
    platnostOd timestamp,
    platnostDo timestamp,
    kod_StavAkce varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyKaVazba
create table if not exists dbo._kodykaVazba (
    id uuid primary key default gen_random_uuid(),
    kodyka_id uuid,
    cStredisko_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyRaLimitPrikaz
create table if not exists dbo._kodyRaLimitPrikaz (
    id uuid primary key default gen_random_uuid(),
    kodyRa_ID uuid,
    bankaISPROFIN_id uuid,
    kodRadkuBanky uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cBankaISPROFIN
create table if not exists dbo._bankaISPROFIN (
    id uuid primary key default gen_random_uuid(),
    cBanka_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodOdvetvoveTrideni
create table if not exists dbo.cRozOdvetvi (
    id uuid primary key default gen_random_uuid(),
    kod varchar,
    popis varchar,
    typ varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    cRozOdvetvi_id uuid,
    cUcetniRok_id uuid,
    kodNad varchar,
    popisNad varchar,
    popisProTree varchar,
    celyKod varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyBanky
create table if not exists dbo._eKodyBanky (
    id uuid primary key default gen_random_uuid(),
    kodBanky varchar,
    swift varchar,
    nazev varchar,
    zkratka varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    cStat_id uuid,
    smvs boolean,
    kodStatuZkraceny varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cAdresa
create table if not exists dbo._eAdresa (
    id uuid primary key default gen_random_uuid(),
    cStat_ID uuid,
    cisloPopisne varchar,
    cisloEvidencni varchar,
    cisloOrientacni varchar,
    ulice varchar,
    obec varchar,
    postaDorucovaci varchar,
    psc varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyBankyEAdresa
create table if not exists dbo._eKodyBankyEAdresa (
    id uuid primary key default gen_random_uuid(),
    eKodyBanky_id uuid,
    eAdresa_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cBankovniUcet
create table if not exists dbo._eBankovniUcet (
    id uuid primary key default gen_random_uuid(),
    ucet varchar,
    hlavniUcet boolean,
    poznamka varchar,
    eKodyBanky_ID uuid,
    cMena_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    kod varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyRadku
create table if not exists dbo._eKodyRadku (
    id uuid primary key default gen_random_uuid(),
    kodRadku varchar,
    popis varchar,
    charakter varchar,
    rezerva varchar,
    sr varchar,
    zobrazovat varchar,
    typRadku varchar,
    rezerva_id uuid,
    rezerva2_id uuid,
    eKodyRadku_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);
create index if not exists ix__eKodyRadku_eKodyRadku_ID on dbo._eKodyRadku (eKodyRadku_ID);

-- cKodyRadkuKodyDruhoveTrideni
create table if not exists dbo._eKodyRadkuKodyDruhoveTrideni (
    id uuid primary key default gen_random_uuid(),
    eKodyRadku_id uuid,
    eKodyDruhoveTrideni_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyDruhoveTrideni
create table if not exists dbo._eKodyDruhoveTrideni (
    id uuid primary key default gen_random_uuid(),
    kodPolozky varchar,
    nazevPolozky varchar,
    uroven varchar,
    rok int,
    eKodyDruhoveTrideni_id uuid,
    eKodySystemovyRok_id uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyUcelovyZnak
create table if not exists dbo._eKodyUcelovyZnak (
    id uuid primary key default gen_random_uuid(),
    kodUcelovyZnak varchar,
    popisUcelovehoZnaku varchar,
    kodyka_ID uuid,
    eKodyFunkceStatu_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    kod_ka varchar,
    kod varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyUcelovyZnakKodyPriorityProjektu
create table if not exists dbo._eKodyUcelovyZnakKodyPriorityProjektu (
    id uuid primary key default gen_random_uuid(),
    eKodyUcelovyZnak_ID uuid,
    eKodyPrioritaProjektu_ID uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyUcelovyZnakKodyRadku
create table if not exists dbo._eKodyUcelovyZnakKodyRadku (
    id uuid primary key default gen_random_uuid(),
    eKodyUcelovyZnak_ID uuid,
    eKodyRadku_ID uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyPravniForma
create table if not exists dbo._eKodyPravniForma (
    id uuid primary key default gen_random_uuid(),
    kodPravniForma varchar,
    popis varchar,
    seskupeni varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    seskupeniLong varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyHarmonogram
create table if not exists dbo._eKodyHarmonogram (
    id uuid primary key default gen_random_uuid(),
    kodRadku varchar,
    popisRadku varchar,
    typ varchar,
    systemovy boolean,
    opakovatelny boolean,
    eKodyOrgZarazeni_ID uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    kod_orgZarazeni varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyProgramHarmonogram
create table if not exists dbo._eKodyProgramHarmonogram (
    id uuid primary key default gen_random_uuid(),
    kodRadku varchar,
    urovenHierarchie int,
    popisRadku varchar,
    typ varchar,
    typ2 varchar,
    systemovy boolean,
    opakovatelny boolean,
    eKodyOrgZarazeni_id uuid,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyPoskytovatel
create table if not exists dbo._eKodyPoskytovatel (
    id uuid primary key default gen_random_uuid(),
    poskytovatel varchar,
    ulice varchar,
    cisloPopisne varchar,
    cisloOrientacni varchar,
    cisloEvidencni varchar,
    obec varchar,
    dorucovaciPosta varchar,
    psc varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyPoskytovatelOsoba
create table if not exists dbo._eKodyPoskytovatelOsoba (
    id uuid primary key default gen_random_uuid(),
    utvar varchar,
    schvalil varchar,
    funkce varchar,
    vypracoval varchar,
    email varchar,
    telefon varchar,
    eKodyPoskytovatel_ID uuid,
    platnost varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuKodyHarmonogram
create table if not exists dbo._eKodyFunkceStatuKodyHarmonogram (
    id uuid primary key default gen_random_uuid(),
    eKodyFunkceStatu_id uuid,
    eKodyHarmonogram_id uuid,
    povinny boolean,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuKodyOdvetvoveTrideni
create table if not exists dbo._eKodyFunkceStatuKodyOdvetvoveTrideni (
    id uuid primary key default gen_random_uuid(),
    eKodyFunkceStatu_id uuid,
    eKodyOdvetvoveTrideni_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuKodyPravniForma
create table if not exists dbo._eKodyFunkceStatuKodyPravniForma (
    id uuid primary key default gen_random_uuid(),
    eKodyFunkceStatu_id uuid,
    eKodyPravniForma_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuKodyPrioritaProjektu
create table if not exists dbo._eKodyFunkceStatuKodyPrioritaProjektu (
    id uuid primary key default gen_random_uuid(),
    eKodyFunkceStatu_id uuid,
    eKodyPrioritaProjektu_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuKodyRadku
create table if not exists dbo._eKodyFunkceStatuKodyRadku (
    id uuid primary key default gen_random_uuid(),
    eKodyFunkceStatu_id uuid,
    eKodyRadku_ID uuid,
    povinny boolean,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuKodySKP
create table if not exists dbo._eKodyFunkceStatuKodySkp (
    id uuid primary key default gen_random_uuid(),
    eKodyFunkceStatu_id uuid,
    eKodySkp_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuPoznamka
create table if not exists dbo._eKodyFunkceStatuPoznamka (
    id uuid primary key default gen_random_uuid(),
    poradoveCislo int,
    poznamka varchar,
    eKodyFunkceStatu_ID uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyFunkceStatuSpravce
create table if not exists dbo._eKodyFunkceStatuSpravce (
    id uuid primary key default gen_random_uuid(),
    eKodyFunkceStatu_id uuid,
    cUzivatel_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cTitulVydajovyLimit
create table if not exists dbo._eTitulVydajovyLimit (
    id uuid primary key default gen_random_uuid(),
    castka numeric,
    eKodyFunkceStatu_id uuid,
    eKodySystemovyRok_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cHodnoticiKriteriumTitul
create table if not exists dbo._eHodnoticiKriteriumTitul (
    id uuid primary key default gen_random_uuid(),
    vaha int,
    platnostOd timestamp,
    platnostDo timestamp,
    eKodyHodnoticiKriterium_id uuid,
    eKodyFunkceStatu_id uuid,
    nazev varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cFormularePrirazeni
create table if not exists dbo._eFormularePrirazeni (
    id uuid primary key default gen_random_uuid(),
    kodFormulare varchar,
    nazev varchar,
    deleted boolean default false,
    lastVersion int default 0
);

-- cFormularePrirazeniEKodyRadku
create table if not exists dbo._eFormularePrirazeniEKodyRadku (
    id uuid primary key default gen_random_uuid(),
    eFormularePrirazeni_id uuid,
    eKodyRadku_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyStavRozOpatreni
create table if not exists dbo._eKodyStavRozOpatreni (
    id uuid primary key default gen_random_uuid(),
    kod varchar,
    nazev varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    poznamka varchar,
    schvaleniKonec boolean,
    deleted boolean default false,
    lastVersion int default 0
);

-- cKodyTypRozOpatreniUzivatel
create table if not exists dbo._eKodyTypRozOpatreniUzivatel (
    id uuid primary key default gen_random_uuid(),
    cRTRozpoctoveOpatreniTyp_id uuid,
    cUzivatel_id uuid,
    deleted boolean default false,
    lastVersion int default 0
);

-- ---------------------------------------------------------------------------------------------
-- Objects the EDS pickers read that no class of 001-003 writes: states (004 CiselnikStat reads the
-- view cCiselnikStat; the domestic state is the parameter OOGCCDomaciStat_id of 004 db/eds_klient.sql)
-- and accounting years (006 cUcetniRok; 010 CiselnikStredisko reads the session's year through
-- UserFunctionSingl.GetYearFromUcetniRok, lists filter with the alias UR)
-- ---------------------------------------------------------------------------------------------
create table if not exists dbo.cStat (
    id uuid primary key default gen_random_uuid(),
    kodStatuZkraceny varchar,
    stat varchar,
    platnostOd timestamp,
    platnostDo timestamp,
    deleted boolean default false,
    lastVersion int default 0
);
insert into dbo.cStat (id, kodStatuZkraceny, stat)
select 'ea030461-5d41-43cd-954c-66c5323952dd', 'CZ', 'Česká republika'
 where not exists (select 1 from dbo.cStat where id = 'ea030461-5d41-43cd-954c-66c5323952dd');

create or replace view dbo.cCiselnikStat as
    select s.id, s.kodStatuZkraceny, s.stat, s.platnostOd, s.platnostDo,
        dbo.platnostKodu(s.platnostOd, s.platnostDo) as platnost
    from dbo.cStat s
    where not s.deleted;

-- One accounting year, the current one, while none is recorded (the session has no year chosen, so
-- the year is loaded without an id and must be the only row).
create table if not exists dbo.cUcetniRok (
    id uuid primary key default gen_random_uuid(),
    platiOd timestamp,
    platiDo timestamp,
    stav varchar,
    stavLong varchar,
    prenesen boolean,
    prenesenaUcOsnova boolean,
    schvalenaRocniUzaverka boolean,
    cUzivatel_id uuid,
    login varchar,
    datumPrenosu timestamp,
    poznamka varchar,
    deleted boolean default false,
    lastVersion int default 0
);
insert into dbo.cUcetniRok (platiOd, platiDo, stav, stavLong, prenesen, prenesenaUcOsnova, schvalenaRocniUzaverka)
select date_trunc('year', localtimestamp), date_trunc('year', localtimestamp) + interval '1 year' - interval '1 second',
       'A', 'Aktuální', false, false, false
 where not exists (select 1 from dbo.cUcetniRok);

-- ---------------------------------------------------------------------------------------------
-- Pickers (004 src/Ciselniky)
-- ---------------------------------------------------------------------------------------------
-- CiselnikKodyKa: kod_ka, popis
create or replace view dbo._eKodyKaDD as
    select k.id, k.kod_ka, k.popis, k.plny_popis, k.platnostOd, k.platnostDo,
        dbo.platnostKodu(k.platnostOd, k.platnostDo) as platnost
    from dbo._KodyKa k
    where not k.deleted;

-- CiselnikKodyKaUzivatel (and the project panel) pass cUzivatel_id: only the chapters given to that user
create or replace function dbo.dsp__eKodyKaDD_select(id text default null, sessionid uuid default null,
    "where" text default null, cUzivatel_id text default null)
    returns setof dbo._eKodyKaDD
    language plpgsql stable as $$
begin
    return query execute
        'select * from dbo._eKodyKaDD k
          where ($1 is null or k.id::text = lower($1))
            and ($2 is null or exists (select 1 from dbo.isp_kapitolyUzivatel u
                                        where u.kodyka_id = k.id and u.cUzivatel_id::text = lower($2) and not u.deleted))'
        || coalesce(' and (' || nullif(dsp__eKodyKaDD_select."where", '') || ')', '')
        using nullif(dsp__eKodyKaDD_select.id, ''), nullif(dsp__eKodyKaDD_select.cUzivatel_id, '');
end $$;

-- CiselnikKodyFunkceStatu(Tree): kod, popis, charakter, druh, typ (where FS.typ), urovenHierarchie
-- (0 at the root), the level-1 ancestor (okruh_ID, kodOkruh, popisOkruh: the project's subsidy title and
-- EKodyFunkceStatu1u_ID), gesceKapitola_ID and eKodyCinnost_ID (the panel filters and follows them)
create or replace view dbo._eKodyFunkceStatuDD as
    with recursive strom (id, uroven, okruh_ID) as (
        select f.id, 0, null::uuid from dbo._eKodyFunkceStatu f
         where f.eKodyFunkceStatu_ID is null and not f.deleted
        union all
        select f.id, s.uroven + 1, case when s.uroven = 0 then f.id else s.okruh_ID end
          from dbo._eKodyFunkceStatu f join strom s on f.eKodyFunkceStatu_ID = s.id
         where not f.deleted
    )
    select f.id, f.kod, f.popis, f.charakter, f.druh, f.typ, f.gesceKapitola_ID, f.eKodyCinnost_ID,
        f.eKodyPoskytovatel_ID, f.eKodyFunkceStatu_ID, s.uroven as urovenHierarchie,
        s.okruh_ID, o.kod as kodOkruh, o.popis as popisOkruh,
        (f.kod || ' - ' || coalesce(f.popis, ''))::varchar as proStrom, least(s.uroven, 3) as ikona,
        not exists (select 1 from dbo._eKodyFunkceStatu d where d.eKodyFunkceStatu_ID = f.id and not d.deleted) as vybratelny,
        f.platnostOd, f.platnostDo, dbo.platnostKodu(f.platnostOd, f.platnostDo) as platnost
    from strom s
    join dbo._eKodyFunkceStatu f on f.id = s.id
    left join dbo._eKodyFunkceStatu o on o.id = s.okruh_ID;

-- CiselnikKodyCinnost: kod, popis, charakter, druh, gesceKapitola_ID; tree by eKodyCinnost_ID with
-- doStromu and ikona into its 28 icons (7 levels of expenditure, then of income (charakter P), then
-- both again for rows no longer valid)
create or replace view dbo._eKodyCinnostDD as
    with recursive strom (id, uroven) as (
        select c.id, 0 from dbo._eKodyCinnost c where c.eKodyCinnost_ID is null and not c.deleted
        union all
        select c.id, s.uroven + 1 from dbo._eKodyCinnost c join strom s on c.eKodyCinnost_ID = s.id where not c.deleted
    )
    select c.id, c.kod, c.popis, c.charakter, c.druh, c.gesceKapitola_ID, c.eKodyCinnost_ID, s.uroven as urovenHierarchie,
        (c.kod || ' - ' || coalesce(c.popis, ''))::varchar as doStromu,
        least(s.uroven, 6) + case when upper(c.charakter) = 'P' then 7 else 0 end
            + case when dbo.platnostKodu(c.platnostOd, c.platnostDo) = 'P' then 0 else 14 end as ikona,
        not exists (select 1 from dbo._eKodyCinnost d where d.eKodyCinnost_ID = c.id and not d.deleted) as vybratelny,
        c.platnostOd, c.platnostDo, dbo.platnostKodu(c.platnostOd, c.platnostDo) as platnost
    from strom s
    join dbo._eKodyCinnost c on c.id = s.id;

-- CiselnikKodyTypyProjektuVazba: a row per project type (eKodyTypuProjektu_ID_pred null) and a row per
-- allowed change (id the new type, eKodyTypuProjektu_ID_pred the old one); the panel filters on
-- uzivatelsky = 1 and T.typ, reads dotace and statniRozpocet, and marks prvovyskyt itself
create or replace view dbo._eKodyTypuProjektuVazbaDD as
    select t.id, t.kodTypProjektu, t.popis, t.urcenoPro as typ, t.dotace, t.statniRozpocet,
        case when t.uzivatelsky then 1 else 0 end as uzivatelsky, t.limitka, t.prikaz,
        v.eKodyTypuProjektu_ID_pred, true as prvovyskyt,
        t.platnostOd, t.platnostDo, dbo.platnostKodu(t.platnostOd, t.platnostDo) as platnost
    from (select null::uuid as eKodyTypuProjektu_ID_pred, null::uuid as eKodyTypuProjektu_ID_post
          union all
          select p.eKodyTypuProjektu_ID_pred, p.eKodyTypuProjektu_ID_post
            from dbo._eKodyTypuProjektuVazba p where not p.deleted) v
    join dbo._eKodyTypuProjektu t on t.id = v.eKodyTypuProjektu_ID_post or v.eKodyTypuProjektu_ID_post is null
    where not t.deleted;

-- CiselnikKodyPrioritaProjektu: kodPrioritaProjektu, popis
create or replace view dbo._eKodyPrioritaProjektuDD as
    select p.id, p.kodPrioritaProjektu, p.popis, p.platnostOd, p.platnostDo,
        dbo.platnostKodu(p.platnostOd, p.platnostDo) as platnost
    from dbo._eKodyPrioritaProjektu p
    where not p.deleted;

-- CiselnikKodyUcel: kod, nazev, kodKapitola, popisKapitola
create or replace view dbo._eRSPKodyUcelDD as
    select u.id, u.kod, u.nazev, u.kodyka_ID, k.kod_ka as kodKapitola, k.popis as popisKapitola,
        u.platnostOd, u.platnostDo, dbo.platnostKodu(u.platnostOd, u.platnostDo) as platnost
    from dbo._eRSPKodyUcel u
    left join dbo._KodyKa k on k.id = u.kodyka_ID
    where not u.deleted;

-- CiselnikKodyUzemi: kodUzemi, nazev
create or replace view dbo._eKodyUzemiDD as
    select u.id, u.kodUzemi, u.nazev, u.uroven, u.eKodyUzemi_ID, u.platnostOd, u.platnostDo,
        dbo.platnostKodu(u.platnostOd, u.platnostDo) as platnost
    from dbo._eKodyUzemi u
    where not u.deleted;

-- ciselnikPSC: psc, obec, posta
create or replace view dbo._ePSCDD as
    select p.id, p.psc, p.obec, p.posta, p.platnostOd, p.platnostDo,
        dbo.platnostKodu(p.platnostOd, p.platnostDo) as platnost
    from dbo._ePSC p
    where not p.deleted;

-- CiselnikKoduKSD(Tree): kod, nazev; tree by eKodySKP_id with proStrom and ikona into its 7 icons
-- (0 for rows that cannot be picked, else the level)
create or replace view dbo._eKodySkpDD as
    select s.id, s.kod, s.nazev, s.klasifikace, s.uroven, s.eKodySKP_id,
        (s.kod || ' - ' || coalesce(s.nazev, ''))::varchar as proStrom,
        case when l.list then greatest(1, least(coalesce(substring(s.uroven from '\d+')::int, 1), 6)) else 0 end as ikona,
        l.list as vybratelny,
        s.platnostOd, s.platnostDo, dbo.platnostKodu(s.platnostOd, s.platnostDo) as platnost
    from dbo._eKodySKP s
    cross join lateral (select not exists (select 1 from dbo._eKodySKP d where d.eKodySKP_id = s.id and not d.deleted) as list) l
    where not s.deleted;

-- ciselnikKodyOdvetvoveTrideni(Tree): kodOdvetvi, nazevOdvetvi, rok (where rok = ...); tree by
-- eKodyOdvetvoveTrideni_ID with proStrom and ikona into its 4 icons (the level)
create or replace view dbo._eKodyOdvetvoveTrideniDD as
    select o.id, o.kodOdvetvi, o.nazevOdvetvi, o.uroven, o.rok, o.eKodyOdvetvoveTrideni_id, o.eKodySystemovyRok_id,
        (o.kodOdvetvi || ' - ' || coalesce(o.nazevOdvetvi, ''))::varchar as proStrom,
        least(coalesce(substring(o.uroven from '\d+')::int, 0), 3) as ikona,
        not exists (select 1 from dbo._eKodyOdvetvoveTrideni d where d.eKodyOdvetvoveTrideni_id = o.id and not d.deleted) as vybratelny,
        o.platnostOd, o.platnostDo, dbo.platnostKodu(o.platnostOd, o.platnostDo) as platnost
    from dbo._eKodyOdvetvoveTrideni o
    where not o.deleted;

-- ---------------------------------------------------------------------------------------------
-- Years of the yearly code lists (the eKodySystemovyRok_id of _eKodyDruhoveTrideni,
-- _eKodyOdvetvoveTrideni and _eTitulVydajovyLimit): one row per year, from 2009 (the year the sector
-- picker shows) to the year after the current one
-- ---------------------------------------------------------------------------------------------
create table if not exists dbo._eKodySystemovyRok (
    id uuid primary key default gen_random_uuid(),
    rok int not null unique,
    deleted boolean default false,
    lastVersion int default 0
);
insert into dbo._eKodySystemovyRok (rok)
select r from generate_series(2009, extract(year from localtimestamp)::int + 1) r
 where not exists (select 1 from dbo._eKodySystemovyRok s where s.rok = r);

-- cKodyOdvetvoveTrideniSingl.Copy: the code list of year UcRokOld copied to year UcRokNew (rows of the
-- target year are replaced; the copies point to the copies of their parents and get the target's rok)
create or replace function dbo.dsp__eKodyDruhoveTrideni_copy(UcRokOld text default null, UcRokNew text default null,
    sessionid uuid default null)
    returns void
    language plpgsql as $$
declare
    novyRok int;
begin
    select s.rok into novyRok from dbo._eKodySystemovyRok s where s.id::text = lower(UcRokNew);
    delete from dbo._eKodyDruhoveTrideni where eKodySystemovyRok_id::text = lower(UcRokNew);
    with zdroj as (
        select d.*, gen_random_uuid() as noveId from dbo._eKodyDruhoveTrideni d
         where d.eKodySystemovyRok_id::text = lower(UcRokOld) and not d.deleted
    )
    insert into dbo._eKodyDruhoveTrideni (id, kodPolozky, nazevPolozky, uroven, rok, eKodyDruhoveTrideni_id,
        eKodySystemovyRok_id, platnostOd, platnostDo)
    select z.noveId, z.kodPolozky, z.nazevPolozky, z.uroven, coalesce(novyRok, z.rok + 1),
        (select n.noveId from zdroj n where n.id = z.eKodyDruhoveTrideni_id), UcRokNew::uuid, z.platnostOd, z.platnostDo
      from zdroj z;
end $$;

create or replace function dbo.dsp__eKodyOdvetvoveTrideni_copy(UcRokOld text default null, UcRokNew text default null,
    sessionid uuid default null)
    returns void
    language plpgsql as $$
declare
    novyRok int;
begin
    select s.rok into novyRok from dbo._eKodySystemovyRok s where s.id::text = lower(UcRokNew);
    delete from dbo._eKodyOdvetvoveTrideni where eKodySystemovyRok_id::text = lower(UcRokNew);
    with zdroj as (
        select o.*, gen_random_uuid() as noveId from dbo._eKodyOdvetvoveTrideni o
         where o.eKodySystemovyRok_id::text = lower(UcRokOld) and not o.deleted
    )
    insert into dbo._eKodyOdvetvoveTrideni (id, kodOdvetvi, nazevOdvetvi, uroven, rok, eKodyOdvetvoveTrideni_id,
        eKodySystemovyRok_id, platnostOd, platnostDo)
    select z.noveId, z.kodOdvetvi, z.nazevOdvetvi, z.uroven, coalesce(novyRok, z.rok + 1),
        (select n.noveId from zdroj n where n.id = z.eKodyOdvetvoveTrideni_id), UcRokNew::uuid, z.platnostOd, z.platnostDo
      from zdroj z;
end $$;

-- Spending limits of the titles; cTitulVydajovyLimitSingl.SaveLimit passes AktualniSysRok: only the limits
-- of the working year (_eGetRok, 003 db/eds.sql)
create or replace function dbo.dsp__eTitulVydajovyLimit_select(id text default null, uid text default null,
    sessionid uuid default null, "where" text default null, AktualniSysRok boolean default null)
    returns setof dbo._eTitulVydajovyLimit
    language plpgsql stable as $$
begin
    return query execute
        'select * from dbo._eTitulVydajovyLimit a
          where ($1 is null or a.id::text = lower($1))
            and (not $2 or a.eKodySystemovyRok_id = (select s.id from dbo._eKodySystemovyRok s
                                                      where s.rok = (select g.rok from dbo._eGetRok g)))'
        || coalesce(' and (' || nullif(dsp__eTitulVydajovyLimit_select."where", '') || ')', '')
        using coalesce(nullif(dsp__eTitulVydajovyLimit_select.id, ''), nullif(dsp__eTitulVydajovyLimit_select.uid, '')),
              coalesce(dsp__eTitulVydajovyLimit_select.AktualniSysRok, false);
end $$;

-- The first rows of the code lists a new project needs (the program has no window that writes them): a chapter
-- given to admin, a spending level with its superior levels, and the project type E0 that the project panel
-- gives a new project (ProjektPanel dataDoFormulare), paid as a subsidy.
insert into dbo._KodyKa (id, kod_ka, popis)
values ('11111111-0000-0000-0000-000000000314', '314', 'Ministerstvo vnitra') on conflict do nothing;
insert into dbo.isp_kapitolyUzivatel (kodyka_id, cUzivatel_id)
select '11111111-0000-0000-0000-000000000314', id from dbo.cUzivatel where login = 'admin' on conflict do nothing;
insert into dbo._eKodyFunkceStatu (id, kod, popis, typ, gesceKapitola_ID, eKodyFunkceStatu_ID)
values ('22222222-0000-0000-0000-000000000003', '300', 'Služby pro obyvatelstvo', 'E', '11111111-0000-0000-0000-000000000314', null),
       ('22222222-0000-0000-0000-000000003141', '3141', 'Rozvoj školství', 'E', '11111111-0000-0000-0000-000000000314',
        '22222222-0000-0000-0000-000000000003'),
       ('22222222-0000-0000-0000-000314123456', '314123456', 'Základní školy', 'E', '11111111-0000-0000-0000-000000000314',
        '22222222-0000-0000-0000-000000003141')
on conflict do nothing;
insert into dbo._eKodyTypuProjektu (id, kodTypProjektu, popis, dotace, uzivatelsky, statniRozpocet, urcenoPro)
values ('33333333-0000-0000-0000-0000000000e0', 'E0', 'Nový projekt', 'D', true, 'N', 'E') on conflict do nothing;

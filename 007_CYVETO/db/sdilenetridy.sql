-- Objects of the shared agendas of part 007 that the Client program lists (Agendy.Client.xml):
--   AgendaVolitelneTexty   cGcText list (dsp_cGcText_select: texts with their module MO and agenda AG,
--                          aliases of its SQL column mapping), cModul, cAgenda and the choosers of its
--                          filter (CiselnikModulWhere cCiselnikModul, CiselnikAgendaWhere cCiselnikAgenda)
--   AgendaWFdoklady        cWFWorkflowAgenda (workflow WF, its current step WFK, the order OBJ, the
--                          requisition ZAD), the detail tabs cWFWorkflowSeznam and cWFNotifikaceSeznam,
--                          cFunkcniMistoForWFv2,
--                          fnc_SO_fmtCisloDokladu, fnc_SO_StavObjednavky, the workflow types
--                          (cPrevodniTabulkaZkratky cWFWorkflow/typWorkflow) and the parameters
--                          OO/SO/SchvalitObjednavku, SchvalitObjednavkuWF, SchvalitZadankuWF, OO/GC/PouzivatWF
-- Loaded after pokladna.sql (the tables cGcText, cObjednavka, cZadanka, cWFWorkflow, cParametr) and
-- 004 eds_klient.sql (cPrevodniTabulkaZkratky). Safe to run again.

set client_min_messages = warning;

-- ---------------------------------------------------------------------------------------------
-- Modules and agendas (AgVolitelneTexty.Modul, AgVolitelneTexty.Agenda)
-- ---------------------------------------------------------------------------------------------
create table if not exists dbo.cModul (
    id uuid primary key default gen_random_uuid(),
    kodModulu varchar(10),
    popis varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

insert into dbo.cModul (kodModulu, popis)
select v.kod, v.popis
  from (values ('EM', 'Evidence majetku'), ('FA', 'Fakturace'), ('GC', 'Globální číselníky'),
               ('GS', 'Globální seznamy'), ('HL', 'Hlášení'), ('IN', 'Informace'),
               ('ISP', 'Integrace spisové služby'), ('JU', 'Jednotné uživatelské prostředí'),
               ('OP', 'Obchodní případy'), ('PO', 'Podatelna'), ('PU', 'Podvojné účetnictví'),
               ('RE', 'Replikace'), ('RO', 'Rozpočet'), ('RZ', 'Registr zaměstnanců'), ('SB', 'Skladba'),
               ('SE', 'Smlouvy a objednávky'), ('SO', 'Smlouvy a objednávky (nové)'),
               ('SS', 'Spisová služba'), ('SV', 'Sklad výstrojní'), ('US', 'Útvarová struktura'),
               ('VS', 'Výstrojní sklad')) v(kod, popis)
 where not exists (select 1 from dbo.cModul m where m.kodModulu = v.kod);

create table if not exists dbo.cAgenda (
    id uuid primary key default gen_random_uuid(),
    kodAgendy varchar(50),
    popis varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

insert into dbo.cAgenda (kodAgendy, popis)
select v.kod, v.popis
  from (values ('SO_OBJEDNAVKY', 'Objednávky'), ('SO_ZADANKY', 'Žádanky'), ('SO_SMLOUVY', 'Smlouvy')) v(kod, popis)
 where not exists (select 1 from dbo.cAgenda a where a.kodAgendy = v.kod);

create or replace view dbo.cCiselnikModul as
select MO.id, MO.kodModulu, MO.popis from dbo.cModul MO where not MO.deleted;

create or replace view dbo.cCiselnikAgenda as
select AG.id, AG.kodAgendy, AG.popis from dbo.cAgenda AG where not AG.deleted;

-- ---------------------------------------------------------------------------------------------
-- Optional texts: the list joins the module and the agenda (column mapping GCT, MO, AG); without a
-- module (@modul null, the GC agenda) the texts of every module are listed.
-- ---------------------------------------------------------------------------------------------
do $$ begin
    if not exists (select 1 from pg_type t join pg_namespace n on n.oid = t.typnamespace
                   where n.nspname = 'dbo' and t.typname = 'tgctext') then
        create type dbo.tGcText as (id uuid, popis varchar(255), volitelnyText text, modul varchar(255),
            cAgenda_id uuid, platnostOd timestamp, platnostDo timestamp, deleted boolean, lastVersion integer,
            kodModulu varchar(10), popisModul varchar(255), popisAgenda varchar(255));
    end if;
end $$;

create or replace function dbo.dsp_cGcText_select(id text default null, sessionid uuid default null,
    "where" text default null, modul text default null)
    returns setof dbo.tGcText
    language plpgsql stable as $$
begin
    return query execute
        'select GCT.id, GCT.popis, GCT.volitelnyText, GCT.modul, GCT.cAgenda_id, GCT.platnostOd, GCT.platnostDo,
                GCT.deleted, GCT.lastVersion, MO.kodModulu, MO.popis, AG.popis
           from dbo.cGcText GCT
           left join dbo.cModul MO on MO.kodModulu = GCT.modul
           left join dbo.cAgenda AG on AG.id = GCT.cAgenda_id
          where ($1 is null or GCT.id::text = lower($1))
            and ($2 is null or GCT.modul = $2)'
        || coalesce(' and (' || nullif(dsp_cGcText_select."where", '') || ')', '')
        using dsp_cGcText_select.id, dsp_cGcText_select.modul;
end $$;

-- ---------------------------------------------------------------------------------------------
-- Workflow of orders and requisitions
-- ---------------------------------------------------------------------------------------------
alter table dbo.cWFWorkflow add column if not exists typWorkflow varchar(50);
alter table dbo.cWFWorkflow add column if not exists castka numeric(19,2);
alter table dbo.cWFWorkflow add column if not exists techStavWorkflow varchar(255);

-- steps of a workflow instance (WFK: the last one is the current step)
create table if not exists dbo.cWFWorkflowKrok (
    id uuid primary key default gen_random_uuid(),
    cWFWorkflow_id uuid,
    poradi integer,
    stavWorkflow varchar(255),
    kodAkce varchar(50),
    stavKroku varchar(50),
    volitelnyText varchar(1000),
    schvalovatelKonkretne varchar(255),
    schvalovatelObecne varchar(255),
    schvalovatelPopis varchar(255),
    uzivatelProvedeni varchar(100),
    uzivatelZastupovanyProvedeni varchar(100),
    datumAkce timestamp,
    interniCas timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

create table if not exists dbo.cWFNotifikace (
    id uuid primary key default gen_random_uuid(),
    cWFWorkflow_id uuid,
    typNotifikace varchar(50),
    adresatiNotifikace varchar(1000),
    textNotifikace varchar(4000),
    interniCas timestamp,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- functional place of an employee (the approver of a step); AgendaWFdoklady uses its last 4 characters
create table if not exists dbo.cFunkcniMisto (
    id uuid primary key default gen_random_uuid(),
    kodMista varchar(50),
    cZamestnanec_id uuid,
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

create or replace function dbo.dsp_cFunkcniMistoForWFv2_select(cZamestnanec_id uuid default null)
    returns setof dbo.cFunkcniMisto
    language sql stable as $$
    select * from dbo.cFunkcniMisto FM
     where not FM.deleted and FM.cZamestnanec_id = dsp_cFunkcniMistoForWFv2_select.cZamestnanec_id
$$;

-- states of an order (kodStavu)
create table if not exists dbo.cObjednavkaStav (
    id uuid primary key default gen_random_uuid(),
    kod varchar(10),
    popis varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

insert into dbo.cObjednavkaStav (kod, popis)
select v.kod, v.popis
  from (values ('P', 'Pořízená'), ('V', 'Vystavená'), ('F', 'Fakturovaná'), ('S', 'Stornovaná')) v(kod, popis)
 where not exists (select 1 from dbo.cObjednavkaStav s where s.kod = v.kod);

-- document number as shown: the type's prefix and the number
create or replace function dbo.fnc_SO_fmtCisloDokladu(cislo text, typ text) returns text
    language sql immutable as $$
    select case upper(typ) when 'OBJEDNAVKA' then 'OBJ-' when 'ZADANKA' then 'ZAD-' else '' end || cislo
$$;

-- state of an order: 'kod' (kodStavu) or 'popis'
create or replace function dbo.fnc_SO_StavObjednavky(id uuid, co text) returns text
    language sql stable as $$
    select case lower(co) when 'popis' then s.popis else o.kodStavu end
      from dbo.cObjednavka o left join dbo.cObjednavkaStav s on s.kod = o.kodStavu
     where o.id = fnc_SO_StavObjednavky.id
$$;

do $$ begin
    if not exists (select 1 from pg_type t join pg_namespace n on n.oid = t.typnamespace
                   where n.nspname = 'dbo' and t.typname = 'twfworkflowagenda') then
        create type dbo.tWFWorkflowAgenda as (id uuid, cObject_id uuid, cObjectName varchar(255), typDokladu text,
            cisloDokladu text, stavDokladuKod text, stavDokladuPopis text, typWorkflow varchar(50),
            typWorkflowLong text, castka numeric(19,2), stavWorkflow text, volitelnyText text, datumAkce timestamp,
            techStavWorkflow varchar(255), schvalovatel text, stavWf varchar(255));
    end if;
end $$;

-- the list of AgendaWFdoklady: @where uses the aliases of its SQL column mapping (WF, WFK, OBJ, ZAD); the
-- workflow state is the document's (the workflow actions write it there), the step's text while it waits
create or replace function dbo.dsp_cWFWorkflowAgenda_select(id text default null, sessionid uuid default null,
    "where" text default null)
    returns setof dbo.tWFWorkflowAgenda
    language plpgsql stable as $$
begin
    return query execute
        'select WF.id, WF.cObject_id, WF.cObjectName,
                case WF.cObjectName when ''cObjednavka'' then ''Objednávka'' when ''cZadanka'' then ''Žádanka'' else ''??????'' end::text,
                dbo.fnc_SO_fmtCisloDokladu(coalesce(OBJ.cislo, ZAD.cislo),
                    case WF.cObjectName when ''cObjednavka'' then ''OBJEDNAVKA'' else ''ZADANKA'' end),
                coalesce(dbo.fnc_SO_StavObjednavky(OBJ.id, ''kod''), ZAD.stavkod)::text,
                coalesce(dbo.fnc_SO_StavObjednavky(OBJ.id, ''popis''), ZAD.stavkod)::text,
                WF.typWorkflow, coalesce(TYP.nazev, WF.typWorkflow)::text, WF.castka,
                case when coalesce(OBJ.stavWf, ZAD.stavWf) = ''W'' then WFK.stavWorkflow
                     else coalesce(OBJ.poznamkaWf, ZAD.poznamkaWf, WFK.stavWorkflow) end::text,
                WFK.volitelnyText::text, WFK.datumAkce, WF.techStavWorkflow,
                coalesce(WFK.schvalovatelKonkretne, WFK.schvalovatelObecne)::text,
                coalesce(OBJ.stavWf, ZAD.stavWf, WF.stavWf)
           from dbo.cWFWorkflow WF
           left join dbo.cObjednavka OBJ on OBJ.id = WF.cObject_id and WF.cObjectName = ''cObjednavka''
           left join dbo.cZadanka ZAD on ZAD.id = WF.cObject_id and WF.cObjectName = ''cZadanka''
           left join dbo.cPrevodniTabulkaZkratky TYP on TYP.objekt = ''cWFWorkflow'' and TYP.polozka = ''typWorkflow''
                and TYP.zkratka = WF.typWorkflow
           left join lateral (select * from dbo.cWFWorkflowKrok K where K.cWFWorkflow_id = WF.id and not K.deleted
                               order by K.poradi desc limit 1) WFK on true
          where not WF.deleted and ($1 is null or WF.id::text = lower($1))'
        || coalesce(' and (' || nullif(dsp_cWFWorkflowAgenda_select."where", '') || ')', '')
        using dsp_cWFWorkflowAgenda_select.id;
end $$;

-- detail tabs of a workflow instance (@id of the selected row)
create or replace function dbo.dsp_cWFWorkflowSeznam_select(id text default null)
    returns table (poradi integer, stavWorkflow varchar, kodAkce varchar, stavKroku varchar, volitelnyText varchar,
                   schvalovatel varchar, schvalovatelPopis varchar, uzivatelProvedeni varchar,
                   uzivatelZastupovanyProvedeni varchar, interniCas timestamp)
    language sql stable as $$
    select K.poradi, K.stavWorkflow, K.kodAkce, K.stavKroku, K.volitelnyText,
           coalesce(K.schvalovatelKonkretne, K.schvalovatelObecne), K.schvalovatelPopis, K.uzivatelProvedeni,
           K.uzivatelZastupovanyProvedeni, K.interniCas
      from dbo.cWFWorkflowKrok K
     where not K.deleted and K.cWFWorkflow_id::text = lower(dsp_cWFWorkflowSeznam_select.id)
     order by K.poradi
$$;

create or replace function dbo.dsp_cWFNotifikaceSeznam_select(id text default null)
    returns setof dbo.cWFNotifikace
    language sql stable as $$
    select * from dbo.cWFNotifikace N
     where not N.deleted and N.cWFWorkflow_id::text = lower(dsp_cWFNotifikaceSeznam_select.id)
     order by N.interniCas
$$;

insert into dbo.cPrevodniTabulkaZkratky (objekt, polozka, zkratka, nazev)
select 'cWFWorkflow', 'typWorkflow', v.zkratka, v.nazev
  from (values ('OBJ', 'Schvalování objednávky'), ('ZAD', 'Schvalování žádanky')) v(zkratka, nazev)
 where not exists (select 1 from dbo.cPrevodniTabulkaZkratky t
                    where t.objekt = 'cWFWorkflow' and t.polozka = 'typWorkflow' and t.zkratka = v.zkratka);

-- switches of the workflow actions (AgendaWFdoklady: cParametr OO/SO/..., DejHodnotu OO/GC/PouzivatWF)
insert into dbo.cParametr (id, organizace, modul, key, hodnota)
select v.organizace || v.modul || v.key, v.organizace, v.modul, v.key, v.hodnota
  from (values ('OO', 'SO', 'SchvalitObjednavku', 'true'),
               ('OO', 'SO', 'SchvalitObjednavkuWF', 'true'),
               ('OO', 'SO', 'SchvalitZadankuWF', 'true'),
               ('OO', 'GC', 'PouzivatWF', 'true')) v(organizace, modul, key, hodnota)
 where not exists (select 1 from dbo.cParametr p where p.id = v.organizace || v.modul || v.key);

-- Lotteries, draws and results (job group C): the procedures that LNG, LNGJE, LNGG (winning
-- numbers), LAL, LALR, LAJP, LNSJP (jackpots and draw numbers), LDP, LDG, LDA, LDR (the day's
-- lotteries), LPC (processed lotteries), LGA / LGAP (lottery-group data) and LCJ (combined plays)
-- call, and the rows they read on top of the base seed (10_base.sql).
-- A row of reg9007 is one lottery on one weekday (dia_semana_9007: 1 = Sunday ... 7 = Saturday, as
-- the code numbers days); its group (reg9007b) holds the order, the draw interval in minutes
-- (intervalo_9007b: 0 a daily lottery, more than 0 a quick one) and the seconds after the draw
-- before a result is shown (seg_desp_premio_9007b). A result (reg9021) is one draw of one lottery.

-- ---------------------------------------------------------------------------------------------
-- Winning numbers
-- ---------------------------------------------------------------------------------------------

-- The lottery row of a result: the lottery on the weekday of the draw, else its row of any day.
create or replace function lloteria_9021(p_compania varchar, p_loteria varchar, p_fecha timestamp)
returns setof reg9007 language sql stable as $$
  select l.* from reg9007 l
  where l.compania_9007 = p_compania and l.loteria_9007 = p_loteria
  order by (l.dia_semana_9007 = extract(dow from p_fecha)::integer + 1) desc
  limit 1
$$;

create type ty_numganadores as (
  fecha_9021 timestamp, loteria_9021 varchar, sorteo_9021 integer, orden_9007b integer,
  grupo_9007 varchar, descr_9007 varchar, seg_desp_premio_9007b integer, cantidad_num_9007 integer,
  num_extra_9007 integer, premio_01_9021 integer, premio_02_9021 integer, premio_03_9021 integer,
  premio_04_9021 integer, premio_05_9021 integer, premio_06_9021 integer, premio_07_9021 integer,
  premio_08_9021 integer, premio_09_9021 integer, premio_10_9021 integer);

-- The results of one day (p_grupo: of that group only, '' every group), with their lottery and
-- group, in the group's order. A number not drawn reads 0.
create or replace function lnumganadores_dia(p_compania varchar, p_grupo varchar, p_fecha timestamp)
returns table(intervalo_9007b integer, r ty_numganadores) language sql stable as $$
  select coalesce(b.intervalo_9007b, 0),
         row(r.fecha_9021, r.loteria_9021, r.sorteo_9021, coalesce(b.orden_9007b, 0), l.grupo_9007,
             l.descr_9007, coalesce(b.seg_desp_premio_9007b, 0), coalesce(l.cantidad_num_9007, 0),
             coalesce(l.num_extra_9007, 0), coalesce(r.premio_01_9021, 0), coalesce(r.premio_02_9021, 0),
             coalesce(r.premio_03_9021, 0), coalesce(r.premio_04_9021, 0), coalesce(r.premio_05_9021, 0),
             coalesce(r.premio_06_9021, 0), coalesce(r.premio_07_9021, 0), coalesce(r.premio_08_9021, 0),
             coalesce(r.premio_09_9021, 0), coalesce(r.premio_10_9021, 0))::ty_numganadores
  from reg9021 r
  cross join lateral lloteria_9021(r.compania_9021, r.loteria_9021, r.fecha_9021) l
  left join reg9007b b on b.compania_9007b = l.compania_9007 and b.grupo_9007b = l.grupo_9007
  where r.compania_9021 = p_compania and r.fecha_9021::date = p_fecha::date
    and (p_grupo = '' or l.grupo_9007 = p_grupo)
  order by b.orden_9007b, r.fecha_9021, r.loteria_9021
$$;

-- LNG: the day's results of the daily lotteries.
create or replace function lnumganadoresxtl(p_compania varchar, p_fecha timestamp)
returns setof ty_numganadores language sql stable as $$
  select (d.r).* from lnumganadores_dia(p_compania, '', p_fecha) d where d.intervalo_9007b = 0
$$;

-- LNGJE: the day's results of the quick lotteries (a draw every intervalo_9007b minutes).
create or replace function lnumganadoresxtl_jr_p3(p_compania varchar, p_fecha timestamp)
returns setof ty_numganadores language sql stable as $$
  select (d.r).* from lnumganadores_dia(p_compania, '', p_fecha) d where d.intervalo_9007b > 0
$$;

-- LNGG (and another consortium asking for one of ours): the day's results of one group.
create or replace function lnumganadoresxgru(p_compania varchar, p_grupo varchar, p_fecha timestamp)
returns setof ty_numganadores language sql stable as $$
  select (d.r).* from lnumganadores_dia(p_compania, upper(trim(p_grupo)), p_fecha) d
$$;

-- The results of one lottery on the day of p_fecha, the latest first (LDG / LDA read the time the
-- latest was entered, fecha_mod_9021).
create or replace function lnumganadores(p_compania varchar, p_loteria varchar, p_fecha timestamp)
returns setof reg9021 language sql stable as $$
  select * from reg9021
  where compania_9021 = p_compania and loteria_9021 = p_loteria and fecha_9021::date = p_fecha::date
  order by fecha_9021 desc, sorteo_9021 desc
$$;

-- LGA: the group's last six draws, the latest first. A number not drawn reads 0.
create or replace function lnumganaxgru_u06(p_compania varchar, p_grupo varchar)
returns setof reg9021 language sql stable as $$
  select r.compania_9021, r.loteria_9021, r.fecha_9021, r.sorteo_9021, coalesce(r.premio_01_9021, 0),
         coalesce(r.premio_02_9021, 0), coalesce(r.premio_03_9021, 0), coalesce(r.premio_04_9021, 0),
         coalesce(r.premio_05_9021, 0), coalesce(r.premio_06_9021, 0), coalesce(r.premio_07_9021, 0),
         coalesce(r.premio_08_9021, 0), coalesce(r.premio_09_9021, 0), coalesce(r.premio_10_9021, 0), r.fecha_mod_9021
  from reg9021 r
  where r.compania_9021 = p_compania
    and r.loteria_9021 in (select loteria_9007 from reg9007 where compania_9007 = p_compania and grupo_9007 = p_grupo)
  order by r.fecha_9021 desc, r.sorteo_9021 desc
  limit 6
$$;

-- LPC: the lotteries with a result on the day, once each.
create or replace function lloteriaspro(p_compania varchar, p_fecha timestamp)
returns table(loteria_9007 varchar, descr_9007 varchar, grupo_9007 varchar) language sql stable as $$
  select distinct on (b.orden_9007b, l.loteria_9007) l.loteria_9007, l.descr_9007, l.grupo_9007
  from reg9021 r
  cross join lateral lloteria_9021(r.compania_9021, r.loteria_9021, r.fecha_9021) l
  left join reg9007b b on b.compania_9007b = l.compania_9007 and b.grupo_9007b = l.grupo_9007
  where r.compania_9021 = p_compania and r.fecha_9021::date = p_fecha::date
  order by b.orden_9007b, l.loteria_9007
$$;

-- LGA: the six numbers drawn most (c_) and least (f_) in the group's results, among the numbers
-- the group plays (empieza_en_9007b .. numeros_max_9007); ties go to the lower number.
create or replace function ltj003(p_compania varchar, p_grupo varchar)
returns table(c_n01_tj003 integer, c_n02_tj003 integer, c_n03_tj003 integer, c_n04_tj003 integer,
              c_n05_tj003 integer, c_n06_tj003 integer, f_n01_tj003 integer, f_n02_tj003 integer,
              f_n03_tj003 integer, f_n04_tj003 integer, f_n05_tj003 integer, f_n06_tj003 integer)
language sql stable as $$
  with lot as (
    select l.loteria_9007, coalesce(l.cantidad_num_9007, 0) as cantidad, coalesce(l.numeros_max_9007, 0) as maximo,
           coalesce(b.empieza_en_9007b, 0) as desde
    from reg9007 l left join reg9007b b on b.compania_9007b = l.compania_9007 and b.grupo_9007b = l.grupo_9007
    where l.compania_9007 = p_compania and l.grupo_9007 = p_grupo),
  sale as (
    select p.n from reg9021 r join (select distinct loteria_9007, cantidad from lot) t on t.loteria_9007 = r.loteria_9021
    cross join lateral unnest(array[r.premio_01_9021, r.premio_02_9021, r.premio_03_9021, r.premio_04_9021,
        r.premio_05_9021, r.premio_06_9021, r.premio_07_9021, r.premio_08_9021, r.premio_09_9021,
        r.premio_10_9021]) with ordinality p(n, k)
    where r.compania_9021 = p_compania and p.k <= t.cantidad),
  cuenta as (
    select g.n, (select count(*) from sale s where s.n = g.n) as veces
    from generate_series((select min(desde) from lot), (select max(maximo) from lot)) g(n)),
  c as (select array_agg(n order by veces desc, n) as a from cuenta),
  f as (select array_agg(n order by veces, n) as a from cuenta)
  select c.a[1], c.a[2], c.a[3], c.a[4], c.a[5], c.a[6], f.a[1], f.a[2], f.a[3], f.a[4], f.a[5], f.a[6]
  from c, f
  where c.a[6] is not null
$$;

-- LGA: when the group's next draw is. A quick group (intervalo_9007b minutes) draws every
-- interval from its last result (from midnight with none); a daily one at its closing hour of
-- today, or of tomorrow once that has passed.
create or replace function ltj005(p_compania varchar, p_grupo varchar)
returns table(proximo_tj005 timestamp, intervalo_9007b integer) language plpgsql stable as $$
declare
  v_intervalo integer;
  v_ultimo timestamp;
  v_ahora timestamp := localtimestamp(0);
  v_cierre varchar;
begin
  select coalesce(b.intervalo_9007b, 0) into v_intervalo from reg9007b b
  where b.compania_9007b = p_compania and b.grupo_9007b = p_grupo;
  if not found then return; end if;
  if v_intervalo > 0 then
    select coalesce(max(r.fecha_9021), date_trunc('day', v_ahora)) into v_ultimo from reg9021 r
    where r.compania_9021 = p_compania
      and r.loteria_9021 in (select loteria_9007 from reg9007 where compania_9007 = p_compania and grupo_9007 = p_grupo);
    proximo_tj005 := v_ultimo + make_interval(mins => v_intervalo
                     * (floor(extract(epoch from v_ahora - v_ultimo) / 60 / v_intervalo)::integer + 1));
  else
    select min(l.hora_cierre_9007) into v_cierre from reg9007 l
    where l.compania_9007 = p_compania and l.grupo_9007 = p_grupo
      and l.dia_semana_9007 = extract(dow from v_ahora)::integer + 1 and length(l.hora_cierre_9007) = 6;
    if v_cierre is null then return; end if;
    proximo_tj005 := date_trunc('day', v_ahora) + to_timestamp(v_cierre, 'HH24MISS')::time;
    if proximo_tj005 <= v_ahora then proximo_tj005 := proximo_tj005 + interval '1 day'; end if;
  end if;
  intervalo_9007b := v_intervalo;
  return next;
end $$;

-- ---------------------------------------------------------------------------------------------
-- Jackpots
-- ---------------------------------------------------------------------------------------------

-- LAL: the groups with an active jackpot (reg9008e), in the groups' order.
create or replace function lacumuladolot(p_compania varchar)
returns table(grupo_9007b varchar, descr_9007b varchar, acumulado_act_9008e numeric, intervalo_9007b integer,
              consorcio_a_9007b varchar) language sql stable as $$
  select b.grupo_9007b, b.descr_9007b, coalesce(e.acumulado_act_9008e, 0), coalesce(b.intervalo_9007b, 0),
         coalesce(b.consorcio_a_9007b, '')
  from reg9008e e join reg9007b b on b.compania_9007b = e.compania_9008e and b.grupo_9007b = e.grupo_9008e
  where e.compania_9008e = p_compania and e.statu_9008e = 'A'
  order by b.orden_9007b, b.grupo_9007b
$$;

-- LALR: the jackpot of the LLR group, the one Lee_Acumulado_LR answers for.
create or replace function lacumuladolr(p_compania varchar)
returns table(grupo_9007b varchar, descr_9007b varchar, acumulado_act_9008e numeric, intervalo_9007b integer)
language sql stable as $$
  select a.grupo_9007b, a.descr_9007b, a.acumulado_act_9008e, a.intervalo_9007b
  from lacumuladolot(p_compania) a where a.grupo_9007b = 'LLR'
$$;

-- LAJP / LNSJP: the progressive jackpots (reg9008f), in the groups' order.
create or replace function lacumuladojp(p_compania varchar)
returns table(grupo_9007b varchar, descr_9007b varchar, acumulado_act_9008f numeric, intervalo_9007b integer)
language sql stable as $$
  select b.grupo_9007b, b.descr_9007b, coalesce(f.acumulado_act_9008f, 0), coalesce(b.intervalo_9007b, 0)
  from reg9008f f join reg9007b b on b.compania_9007b = f.compania_9008f and b.grupo_9007b = f.grupo_9008f
  where f.compania_9008f = p_compania and f.statu_9008f = 'A'
  order by b.orden_9007b, b.grupo_9007b
$$;

-- LGA: the group's progressive jackpot.
create or replace function lreg9008f_acu(p_compania varchar, p_grupo varchar)
returns table(acumulado_act_9008f numeric) language sql stable as $$
  select coalesce(acumulado_act_9008f, 0) from reg9008f where compania_9008f = p_compania and grupo_9008f = p_grupo
$$;

-- ---------------------------------------------------------------------------------------------
-- The day's lotteries
-- ---------------------------------------------------------------------------------------------

-- LDR: the quick lotteries (intervalo_9007b > 0) that draw on weekday p_dia.
create or replace function llotdeldiagru_rap(p_compania varchar, p_dia integer)
returns table(loteria_9007 varchar, descr_9007 varchar, orden_9007b integer) language sql stable as $$
  select l.loteria_9007, l.descr_9007, b.orden_9007b
  from reg9007 l join reg9007b b on b.compania_9007b = l.compania_9007 and b.grupo_9007b = l.grupo_9007
  where l.compania_9007 = p_compania and l.dia_semana_9007 = p_dia and l.statu_9007 = 'A'
    and b.intervalo_9007b > 0
  order by b.orden_9007b, l.loteria_9007
$$;

-- The group of a lottery (its row of any weekday).
create or replace function lgrupo_de_loteria(p_compania varchar, p_loteria varchar)
returns varchar language sql stable as $$
  select grupo_9007 from reg9007 where compania_9007 = p_compania and loteria_9007 = p_loteria
  order by dia_semana_9007 limit 1
$$;

-- LDG / LDA: the active lotteries that draw on weekday p_dia in the group of lottery p_loteria (the
-- network row's lottery), with their group.
create or replace function llotdeldialot(p_compania varchar, p_loteria varchar, p_dia integer)
returns setof v_loteria_grupo language sql stable as $$
  select * from v_loteria_grupo
  where compania_9007 = p_compania and dia_semana_9007 = p_dia and statu_9007 = 'A'
    and grupo_9007 = lgrupo_de_loteria(p_compania, p_loteria)
  order by orden_9007b, loteria_9007
$$;

-- The schedule of the network (reg9007g): a lottery open on a weekday between two hours (HHmmss),
-- the lottery whose result must be in first and the minutes to wait after it.
-- LDG / LDA: the rows of the group's lotteries open at p_hora.
create or replace function l9007g_gdh(p_compania varchar, p_grupo varchar, p_dia integer, p_hora varchar)
returns setof reg9007g language sql stable as $$
  select * from reg9007g
  where compania_9007g = p_compania and dia_semana_9007g = p_dia
    and loteria_9007g in (select loteria_9007 from reg9007 where compania_9007 = p_compania and grupo_9007 = p_grupo)
    and p_hora between hora_inicio_9007g and hora_cierre_9007g
  order by hora_inicio_9007g, loteria_9007g
$$;

-- LDA: the groups with a lottery open at p_hora, once each.
create or replace function l9007g_g(p_compania varchar, p_dia integer, p_hora varchar)
returns table(grupo_9007 varchar) language sql stable as $$
  select lgrupo_de_loteria(p_compania, loteria_9007g) from reg9007g
  where compania_9007g = p_compania and dia_semana_9007g = p_dia and p_hora between hora_inicio_9007g and hora_cierre_9007g
  group by 1 order by min(hora_inicio_9007g), 1
$$;

-- LDP / LDG / LDA: how many of the group's lotteries draw on the weekday.
create or replace function l9007g_nlg(p_compania varchar, p_grupo varchar, p_dia integer)
returns table("MaxLot" integer) language sql stable as $$
  select count(distinct loteria_9007)::integer from reg9007
  where compania_9007 = p_compania and grupo_9007 = p_grupo and dia_semana_9007 = p_dia and statu_9007 = 'A'
$$;

-- The group row of a lottery (LDG / LDA read its consortium, PT / if_Es_Bingo its group).
create or replace function lgrupolot_dlot(p_compania varchar, p_loteria varchar)
returns setof reg9007b language sql stable as $$
  select * from reg9007b where compania_9007b = p_compania and grupo_9007b = lgrupo_de_loteria(p_compania, p_loteria)
$$;

-- The group row (LDA reads its consortium; lee_GrupoLoteria reads column 7, empieza_en_9007b).
create or replace function lgrupolot_c(p_compania varchar, p_grupo varchar)
returns setof reg9007b language sql stable as $$
  select * from reg9007b where compania_9007b = p_compania and grupo_9007b = p_grupo
$$;

-- The prices of a lottery group for a station: its bank's prepaid group (grupo_pre_pago_9003).
create or replace function lgrupo_pre_pago_est(p_compania varchar, p_estacion varchar)
returns varchar language sql stable as $$
  select b.grupo_pre_pago_9003 from reg9005 e
  join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
  where e.compania_9005 = p_compania and e.estacion_9005 = p_estacion
  limit 1
$$;

create or replace function lgprepago_egl_n(p_compania varchar, p_estacion varchar, p_grupo varchar)
returns setof reg9008c language sql stable as $$
  select * from reg9008c
  where compania_9008c = p_compania and grupo_9008c = p_grupo
    and grupo_pre_pago_9008c = lgrupo_pre_pago_est(p_compania, p_estacion)
$$;

-- LGA: the payouts of the station's prepaid group for the lottery group, and the station's client.
create or replace function lgprepago_egl_e(p_compania varchar, p_estacion varchar, p_grupo varchar)
returns table(statu_9008c varchar, cliente_9201 varchar, paga_quini_1p_9008c numeric, paga_quini_2p_9008c numeric,
              paga_quini_3p_9008c numeric, paga_pale_12_9008c numeric, paga_pale_13_9008c numeric,
              paga_pale_23_9008c numeric, paga_pale_1n_9008c numeric, paga_tri_9008c numeric,
              paga_tri_2do_12_9008c numeric, paga_tri_2do_13_9008c numeric, paga_tri_2do_23_9008c numeric,
              paga_tri_1n_9008c numeric) language sql stable as $$
  select c.statu_9008c, coalesce(e.cliente_9005, ''), c.paga_quini_1p_9008c, c.paga_quini_2p_9008c,
         c.paga_quini_3p_9008c, c.paga_pale_12_9008c, c.paga_pale_13_9008c, c.paga_pale_23_9008c,
         c.paga_pale_1n_9008c, c.paga_tri_9008c, c.paga_tri_2do_12_9008c, c.paga_tri_2do_13_9008c,
         c.paga_tri_2do_23_9008c, c.paga_tri_1n_9008c
  from lgprepago_egl_n(p_compania, p_estacion, p_grupo) c
  join reg9005 e on e.compania_9005 = p_compania and e.estacion_9005 = p_estacion
$$;

create or replace function lgprepago_egl_dc(p_compania varchar, p_estacion varchar, p_grupo varchar)
returns setof reg9008j language sql stable as $$
  select * from reg9008j
  where compania_9008j = p_compania and grupo_pre_pago_9008j = lgrupo_pre_pago_est(p_compania, p_estacion)
$$;

create or replace function lgprepago_egl_9008k(p_compania varchar, p_estacion varchar, p_grupo varchar)
returns table(statu_9008k varchar, premio_9008k varchar, descr_9007i varchar, precio_9008k numeric, paga_9008k numeric)
language sql stable as $$
  select k.statu_9008k, k.premio_9008k, coalesce(i.descr_9007i, ''), k.precio_9008k, k.paga_9008k
  from reg9008k k left join reg9007i i on i.compania_9007i = k.compania_9008k and i.premio_9007i = k.premio_9008k
  where k.compania_9008k = p_compania
  order by k.premio_9008k
$$;

create or replace function lgprepago_egl_nm(p_compania varchar, p_estacion varchar, p_grupo varchar)
returns setof reg9008m language sql stable as $$
  select * from reg9008m where compania_9008m = p_compania
$$;

create or replace function lgprepago_egl_l(p_compania varchar, p_grupo varchar)
returns setof reg9008b language sql stable as $$
  select * from reg9008b where compania_9008b = p_compania and grupo_9008b = p_grupo
$$;

create or replace function lgprepago_egl_s6(p_compania varchar, p_grupo varchar)
returns setof reg9008a language sql stable as $$
  select * from reg9008a where compania_9008a = p_compania
$$;

create or replace function lgprepago_egl_cc(p_compania varchar, p_grupo varchar)
returns setof reg9008d language sql stable as $$
  select * from reg9008d where compania_9008d = p_compania
$$;

create or replace function lcombdenum_b(p_compania varchar, p_grupo varchar)
returns setof reg9009b language sql stable as $$
  select * from reg9009b where compania_9009b = p_compania
$$;

-- LCJ: a combined play of a lottery.
create or replace function l9009a_a(p_compania varchar, p_loteria varchar, p_njugada varchar)
returns setof reg9009a language sql stable as $$
  select * from reg9009a where compania_9009a = p_compania and loteria_9009a = p_loteria and njugada_9009a = p_njugada
$$;

-- ---------------------------------------------------------------------------------------------
-- Seed, on the base lotteries LOT1 (GR1) and LOT2 (GR2) of 10_base.sql
-- ---------------------------------------------------------------------------------------------
-- LR1 (group LLR, LOTO REAL: jackpots, prices, no-draw dates, network schedule) and LOT3 (group
-- GR3, a quick lottery drawn every 15 minutes), every day, made from LOT1 / GR1.
insert into reg9007b
select (jsonb_populate_record(b, n.j)).* from reg9007b b, (values
  ('{"grupo_9007b": "LLR", "descr_9007b": "LOTO REAL", "descr_corta_9007b": "LR", "orden_9007b": 3, "grupo_imp_9007b": "LLR", "grupo_h_9007b": "LLR"}'::jsonb),
  ('{"grupo_9007b": "GR3", "descr_9007b": "RAPIDA", "descr_corta_9007b": "G3", "orden_9007b": 4, "grupo_imp_9007b": "GR3", "grupo_h_9007b": "GR3", "intervalo_9007b": 15}')) n(j)
where b.compania_9007b = 'WELRATEC' and b.grupo_9007b = 'GR1';

insert into reg9007
select (jsonb_populate_record(l, n.j)).* from reg9007 l, (values
  ('{"loteria_9007": "LR1", "descr_9007": "LOTO REAL", "grupo_9007": "LLR"}'::jsonb),
  ('{"loteria_9007": "LOT3", "descr_9007": "LOTERIA RAPIDA", "grupo_9007": "GR3"}')) n(j)
where l.compania_9007 = 'WELRATEC' and l.loteria_9007 = 'LOT1';

-- results: two dates on LOT1 / LR1, one on LOT2, two draws of LOT3, and LR1 today
insert into reg9021 (compania_9021, loteria_9021, fecha_9021, sorteo_9021, premio_01_9021, premio_02_9021, premio_03_9021,
                     premio_04_9021, premio_05_9021, premio_06_9021, premio_07_9021, premio_08_9021, premio_09_9021,
                     premio_10_9021, fecha_mod_9021)
select 'WELRATEC', r.loteria, r.fecha, r.sorteo, r.p1, r.p2, r.p3, 0, 0, 0, 0, 0, 0, 0, r.fecha
  from (values ('LOT1', timestamp '2023-11-03 12:00', 11, 5, 17, 33), ('LOT2', timestamp '2023-11-03 13:00', 21, 8, 41, 77),
               ('LR1', timestamp '2023-11-03 20:00', 101, 7, 21, 45), ('LOT3', timestamp '2023-11-03 10:00', 301, 1, 2, 3),
               ('LOT3', timestamp '2023-11-03 10:15', 302, 4, 5, 6), ('LOT1', timestamp '2023-11-04 12:00', 12, 9, 18, 27),
               ('LR1', timestamp '2023-11-04 20:00', 102, 7, 33, 90), ('LR1', current_date::timestamp, 103, 7, 21, 60))
       r(loteria, fecha, sorteo, p1, p2, p3);
update reg9021 set fecha_mod_9021 = localtimestamp(0) where loteria_9021 = 'LR1' and sorteo_9021 = 103;

-- jackpots of LLR: accumulated (reg9008e) and progressive (reg9008f)
insert into reg9008e (compania_9008e, grupo_9008e, statu_9008e, acumulado_ini_9008e, acumulado_act_9008e)
values ('WELRATEC', 'LLR', 'A', 100000, 150000.50);
insert into reg9008f (compania_9008f, grupo_9008f, statu_9008f, acumulado_ini_9008f, acumulado_act_9008f)
values ('WELRATEC', 'LLR', 'A', 20000, 25000);

-- prices and payouts of LLR for the prepaid group of bank B01 ('')
insert into reg9008c (compania_9008c, grupo_pre_pago_9008c, grupo_9008c, statu_9008c, precio_quini_9008c, paga_quini_1p_9008c,
                      paga_quini_2p_9008c, paga_quini_3p_9008c, precio_pale_9008c, paga_pale_12_9008c, paga_pale_13_9008c,
                      paga_pale_23_9008c, paga_pale_1n_9008c, precio_tri_9008c, paga_tri_9008c, paga_tri_2do_12_9008c,
                      paga_tri_2do_13_9008c, paga_tri_2do_23_9008c, paga_tri_1n_9008c)
values ('WELRATEC', '', 'LLR', 'A', 1, 60, 8, 4, 1, 1000, 1000, 100, 0, 1, 20000, 100, 100, 100, 0);

-- no-draw dates of LLR (the past one is no longer read)
insert into reg9007f (compania_9007f, grupo_9007f, fecha_9007f, descr_9007f)
values ('WELRATEC', 'LLR', timestamp '2023-12-25', 'NAVIDAD'), ('WELRATEC', 'LLR', timestamp '2099-12-24', 'NOCHEBUENA'),
       ('WELRATEC', 'LLR', timestamp '2099-12-31', 'FIN DE ANO');

-- network schedule: LR1 (LLR) open all day; LOT3 (GR3) open all day once LR1's result has been in for 30 minutes
insert into reg9007g (compania_9007g, dia_semana_9007g, loteria_9007g, hora_inicio_9007g, hora_cierre_9007g, loteria_a_9007g,
                      min_desp_premio_9007g)
select 'WELRATEC', d, g.loteria, '000000', '235959', g.antes, g.minutos
  from (values ('LR1', '', 0), ('LOT3', 'LR1', 30)) g(loteria, antes, minutos), generate_series(1, 7) d;

-- combined plays of LR1: C1 active, C2 not
insert into reg9009a (compania_9009a, activo_9009a, loteria_9009a, njugada_9009a, premio_9009a, ninicial_9009a, nfinal_9009a,
                      tipo_cpi_9009a, apostado_9009a, ganado_9009a, query_especial_9009a)
values ('WELRATEC', 'X', 'LR1', 'C1', '1', '00', '49', 'C', '1', '60', ''),
       ('WELRATEC', '', 'LR1', 'C2', '1', '50', '99', 'C', '1', '60', '');
